namespace PelvaTra.AvatarSdk.Cloud
{
	/// <summary>
	/// Blendshapes formats.
	/// </summary>
	public enum BlendshapesFormat
	{
        /// <summary>
        /// PLY format.
        /// </summary>
        PLY,
		/// <summary>
        /// FBX format.
        /// </summary>
		FBX,
        /// <summary>
        /// BIN format.
        /// </summary>
        BIN
	}
}
