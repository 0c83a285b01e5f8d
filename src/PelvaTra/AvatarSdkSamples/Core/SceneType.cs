namespace PelvaTra.AvatarSdkSamples.Core
{
	/// <summary>
	/// This enum represents all possible scenes which sample can present to user
	/// </summary>
	public enum SceneType
	{
		/// <summary>
		/// Sole member, value 0, the same as default(SceneType).
		/// </summary>
		AVATAR_VIEWER
	}
}
