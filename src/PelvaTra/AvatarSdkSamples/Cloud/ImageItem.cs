/*
 * Shows a bundled photo asset as a UI thumbnail and hands the asset's raw bytes to a callback when
 * it is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using PelvaTra.AvatarSdkSamples.Core;

namespace PelvaTra.AvatarSdkSamples.Cloud
{
	// Item for presenting image from the demo images list.
	public class ImageItem : MonoBehaviour, IPointerClickHandler
	{
		public Image image;
		// Original image asset.
		public TextAsset photoAsset;
		// Callback called when user touches image.
		public System.Action<byte[]> imageSelectedHandler;

		private void Start()
		{
			DisplayImage();
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (imageSelectedHandler != null)
			{
				// Passes the unscaled original bytes, not the thumbnail texture.
				imageSelectedHandler(photoAsset.bytes);
			}
		}

		private void DisplayImage()
		{
			if (photoAsset.bytes == null)
			{
				return;
			}
			// LoadImage resizes this 1x1 placeholder to the decoded image's dimensions.
			Texture2D imageTexture = new Texture2D(1, 1);
			imageTexture.LoadImage(photoAsset.bytes);

			Texture2D rescaledTexture = SampleUtils.RescaleTexture(imageTexture, 200);
			// The full-size texture is freed once the rescaled copy exists.
			Destroy(imageTexture);
			imageTexture = null;

			Color imageColor = image.color;
			// Forces full opacity so the image shows even if its color starts transparent.
			imageColor.a = 1f;
			image.color = imageColor;
			image.preserveAspect = true;
			image.overrideSprite = Sprite.Create(rescaledTexture, new Rect(0f, 0f, rescaledTexture.width, rescaledTexture.height), Vector2.zero);
		}
	}
}
