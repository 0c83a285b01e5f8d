namespace PelvaTra.AvatarSdkSamples.Core
{
	/// <summary>
	/// This enum represents inner avatar lifecycle
	/// </summary>
	public enum GalleryAvatarState 
	{
		/// <summary>
		/// UNKNOWN is 0, so an unset state defaults to it.
		/// </summary>
		UNKNOWN,
		GENERATING,
		COMPLETED,
		FAILED
	}
}
