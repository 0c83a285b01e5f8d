/*
 * Declares TrackProgress with two values, UPLOAD and DOWNLOAD.
 */
namespace PelvaTra.AvatarSdk.Cloud
{
	public enum TrackProgress
	{
		UPLOAD,
		DOWNLOAD
	}
}
