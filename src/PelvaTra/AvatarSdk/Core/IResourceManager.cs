using System;

namespace PelvaTra.AvatarSdk.Core
{
	/// <summary>
	/// Implementations get both the resource subset and the pipeline type, so one manager serves
	/// face and head avatars alike.
	/// </summary>
	public interface IResourceManager
	{
		/// <summary>
		/// This method returns the resources for the avatar, particularly texture and neutral head model.
		/// </summary>
		/// <param name="resourcesSubset">Represents what subset of possible resources to download</param>
		/// <param name="pipelineType">Type of avatar pipeline that produces an avatar.</param>
		/// <returns>Avatar resources</returns>
		AsyncRequest<AvatarResources> GetResourcesAsync(AvatarResourcesSubset resourcesSubset, PipelineType pipelineType);
	}
}
