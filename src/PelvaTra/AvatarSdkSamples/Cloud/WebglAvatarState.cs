namespace PelvaTra.AvatarSdkSamples.Cloud
{
	/// <summary>
	/// This enum represents inner avatar lifecycle
	/// </summary>
	public enum WebglAvatarState 
	{
		/// <summary>
		/// UPLOADING is 0, so an unset state reads as uploading.
		/// </summary>
		UPLOADING,
		CALCULATING_IN_CLOUD,
		DOWNLOADING,
		FINISHED,
		FAILED
	}
}
