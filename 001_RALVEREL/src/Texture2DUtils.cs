using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace RALVEREL
{
    /// <summary>Texture helpers: sprite from a texture, encoding, readable copies and two-color reduction.</summary>
    public static class Texture2DUtils
    {
        public static Sprite ToSprite(Texture2D texture)
        {
            if (texture == null)
                return null;

            return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }

        public static byte[] EncodeToJPG_Quality100(Texture2D texture)
        {
            return texture.EncodeToJPG(100);
        }

        /// <summary>
        /// Encodes a readable copy of the texture, for a texture Unity cannot encode directly
        /// (unreadable or in a format the encoder does not take). Returns null when the copy fails.
        /// </summary>
        public static byte[] ToTextureBytesFromCopy(Texture2D texture, Func<Texture2D, byte[]> encodeFunc)
        {
            Texture2D texCopy = null;
            RenderTexture rt = RenderTexture.GetTemporary(texture.width, texture.height);
            RenderTexture currentRT = RenderTexture.active;

            try
            {
                Graphics.Blit(texture, rt);
                RenderTexture.active = rt;

                texCopy = new Texture2D(texture.width, texture.height, TextureFormat.RGBA32, false);
                texCopy.ReadPixels(new Rect(0, 0, texture.width, texture.height), 0, 0);
                texCopy.Apply(false, false);

                return encodeFunc(texCopy);
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
                return null;
            }
            finally
            {
                RenderTexture.active = currentRT;
                RenderTexture.ReleaseTemporary(rt);
                if (texCopy != null)
                    Object.DestroyImmediate(texCopy);
            }
        }

        /// <summary>
        /// Replaces every pixel by dark or bright, whichever is nearer in brightness, so a scaled
        /// QR code keeps two clean colors.
        /// </summary>
        public static void ClassifyColorsByTwo(Texture2D texture, Color dark, Color bright)
        {
            if (texture == null)
                return;

            Color[] pixels = texture.GetPixels();
            float threshold = (Gray(dark) + Gray(bright)) * 0.5f;
            bool darkIsLower = Gray(dark) <= Gray(bright);

            for (int i = 0; i < pixels.Length; ++i)
            {
                bool below = Gray(pixels[i]) < threshold;
                pixels[i] = below == darkIsLower ? dark : bright;
            }

            texture.SetPixels(pixels);
            texture.Apply();
        }

        private static float Gray(Color c) => 0.299f * c.r + 0.587f * c.g + 0.114f * c.b;
    }
}
