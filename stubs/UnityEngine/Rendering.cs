// Stands in for the Unity engine's meshes, materials, textures, renderers and cameras. Nothing is
// rendered or skinned: values are kept and read back.
using System;
using StbImageSharp;

namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
    }

    public class Texture : Object
    {
        public int width { get; protected set; }

        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        private Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // Made on first use, so large blank textures cost nothing.
        private Color[] Pixels { get { return pixels ?? (pixels = new Color[width * height]); } }

        /// <summary>
        /// Decodes a PNG or JPEG and takes its size; row 0 is the bottom row, as in Unity.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            ImageResult image;
            try
            {
                image = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha);
            }
            catch (Exception)
            {
                return false;
            }
            width = image.Width;
            height = image.Height;
            pixels = new Color[width * height];
            for (int i = 0; i < pixels.Length; i++)
            {
                int from = ((height - 1 - i / width) * width + i % width) * 4;
                pixels[i] = new Color(image.Data[from] / 255f, image.Data[from + 1] / 255f, image.Data[from + 2] / 255f, image.Data[from + 3] / 255f);
            }
            return true;
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            Color[] block = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
            {
                Array.Copy(Pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
            }
            return block;
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int row = 0; row < blockHeight; row++)
            {
                Array.Copy(colors, row * blockWidth, Pixels, (y + row) * width + x, blockWidth);
            }
        }

        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The pivot argument is ignored, unlike Unity, which keeps it on the sprite.
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public class Material : Object
    {
        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            color = source.color;
        }

        public Texture mainTexture { get; set; }

        public Color color { get; set; } = new Color(1, 1, 1);
    }

    public class Renderer : Component
    {
        private bool instanced;

        public Material[] sharedMaterials { get; set; } = new Material[0];

        // The first read gives this renderer its own copies, as in Unity.
        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    sharedMaterials = Array.ConvertAll(sharedMaterials, m => new Material(m));
                    instanced = true;
                }
                return sharedMaterials;
            }
        }

        public Material material { get { return materials[0]; } }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones { get; set; } = new Transform[0];

        public Mesh sharedMesh { get; set; }

        // There is no skinning: the baked mesh holds the shared mesh's vertices.
        public void BakeMesh(Mesh mesh)
        {
            mesh.vertices = (Vector3[])sharedMesh.vertices.Clone();
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns the first Camera found, with no check of the MainCamera tag, unlike Unity.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }

        public bool orthographic { get; set; }

        public float orthographicSize { get; set; } = 5f;
    }

    public class Animator : Behaviour
    {
    }

    public class CanvasGroup : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes) { this.bytes = bytes; }

        public byte[] bytes { get; private set; }
    }

    public class HideInInspector : Attribute
    {
    }
}
