// Stands in for the PelvaTra avatar SDK's full-body sample and its cloud service, which can't be had
// here: a head is a blank placeholder, or the photo itself, on the body it joins.
using System;
using UnityEngine;

namespace PelvaTra.AvatarSdkSamples.Core
{
    public class BodyAttachment : MonoBehaviour
    {
        public GameObject jointBody;
    }

    public class FullbodySample : MonoBehaviour
    {
        public BodyAttachment bodyAttachment;

        /// <summary>
        /// Shows the head of that avatar; its art can't be had, so its texture is blank.
        /// </summary>
        public void LoadAvatar(string avatarCode)
        {
            ShowHead(avatarCode, new Texture2D(1024, 1024));
        }

        /// <summary>
        /// Stands in for the cloud's work: a new avatar whose head shows the photo.
        /// </summary>
        public void GenerateAvatar(byte[] photo)
        {
            Texture2D texture = new Texture2D(1, 1);
            texture.LoadImage(photo);
            ShowHead(Guid.NewGuid().ToString(), texture);
        }

        // The new head takes the place of the one that was there.
        private void ShowHead(string avatarCode, Texture2D texture)
        {
            Transform body = bodyAttachment.jointBody.transform;
            Transform old = body.Find("PelvaTra Avatar(Clone)");
            if (old != null)
                DestroyImmediate(old.gameObject);
            GameObject avatar = new GameObject("PelvaTra Avatar(Clone)");
            avatar.transform.SetParent(body, false);
            GameObject head = new GameObject("HeadObject");
            head.transform.SetParent(avatar.transform, false);
            Material material = new Material();
            material.mainTexture = texture;
            head.AddComponent<SkinnedMeshRenderer>().sharedMaterials = new Material[] { material };
            Debug.Log("avatar: " + avatarCode);
        }
    }

    public static class SampleUtils
    {
        /// <summary>
        /// A copy whose longer side is at most size, keeping the aspect, sampled from the original.
        /// </summary>
        public static Texture2D RescaleTexture(Texture2D texture, int size)
        {
            float scale = Math.Min(1f, (float)size / Math.Max(texture.width, texture.height));
            int width = (int)(texture.width * scale);
            int height = (int)(texture.height * scale);
            Color[] source = texture.GetPixels(0, 0, texture.width, texture.height);
            Color[] pixels = new Color[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    pixels[y * width + x] = source[(int)(y / scale) * texture.width + (int)(x / scale)];
                }
            }
            Texture2D rescaled = new Texture2D(width, height);
            rescaled.SetPixels(0, 0, width, height, pixels);
            return rescaled;
        }
    }
}

namespace PelvaTra.AvatarSdk.Core
{
    // Named by IResourceManager, which nothing calls.
    public class AsyncRequest<T>
    {
    }

    public class AvatarResources
    {
    }
}
