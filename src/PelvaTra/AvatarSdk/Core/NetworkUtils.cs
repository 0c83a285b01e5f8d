/*
 * Holds one constant, the root address string of the web API.
 */
namespace PelvaTra.AvatarSdk.Core
{
	public static class NetworkUtils
	{
		public const string rootUrl = "https://api.avatarsdk.com";

	}
}
