namespace PelvaTra.AvatarSdk.Core
{
	/// <summary>
	/// This enum represents the subset of resources that should be provided with avatar. ALL means
	/// that all resources should be provided, DEFAULT - provide default texture and normals.
	/// </summary>
	public enum AvatarResourcesSubset
	{
		/// <summary>
		/// ALL is 0, so it is the default value of this enum.
		/// </summary>
		ALL,
		DEFAULT
	}
}
