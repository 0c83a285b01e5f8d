namespace PelvaTra.AvatarSdk.Core
{
	/// <summary>
	/// Cloud is 0, so an unset SdkType reads as Cloud.
	/// </summary>
	public enum SdkType
	{
		/// <summary>
		/// This type of SDK means that user will have an account on purchased server
		/// </summary>
		Cloud,
		/// <summary>
		/// This type of SDK means that user will work with ASDK offline in his own application
		/// </summary>
		Offline
	}

	public enum AvatarSubdirectory
	{
		BLENDSHAPES,
		OBJ_EXPORT,
		FBX_EXPORT
	}
}
