using System;

namespace PelvaTra.AvatarSdk.Core
{
	/// <summary>
	/// Type of pipelines that produce head and face avatars respectively. 
	/// </summary>
	public enum PipelineType
	{
		/// <summary>
		/// FACE is 0, so an unset PipelineType reads as FACE.
		/// </summary>
		FACE,
		HEAD
	}
}
