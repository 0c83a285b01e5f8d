namespace PelvaTra.AvatarSdk.Core
{
	/// <summary>
	/// This enum represents the list of files which can be generated for the chosen haircut
	/// </summary>
	public enum HaircutFile
	{
		/// <summary>
		/// HAIRCUT_MESH_PLY is 0, so an unset field holds it.
		/// </summary>
		HAIRCUT_MESH_PLY,
		HAIRCUT_MESH_ZIP,
		HAIRCUT_TEXTURE,
		HAIRCUT_PREVIEW
	}
}
