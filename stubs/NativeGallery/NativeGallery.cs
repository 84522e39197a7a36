// Stand-in for the NativeGallery plug-in (global NativeGallery): loads image files from disk; the player has no gallery and no video decoder.
using System;
using System.IO;
using UnityEngine;

public static class NativeGallery
{
    /// <summary>
    /// Reads the image file into a texture, or null when the bytes are not an image the engine can read.
    /// A missing file throws FileNotFoundException.
    /// </summary>
    public static Texture2D LoadImageAtPath(string imagePath, int maxSize = -1, bool markTextureNonReadable = true, bool generateMipmaps = true, bool linearColorSpace = false)
    {
        if (string.IsNullOrEmpty(imagePath))
            throw new ArgumentException("Parameter 'imagePath' is null or empty!");
        if (!File.Exists(imagePath))
            throw new FileNotFoundException("File not found at " + imagePath);

        byte[] bytes = File.ReadAllBytes(imagePath);
        Texture2D texture = new Texture2D(2, 2, TextureFormat.RGBA32, generateMipmaps);
        if (!texture.LoadImage(bytes, markTextureNonReadable))
        {
            UnityEngine.Object.DestroyImmediate(texture);
            return null;
        }
        return texture;
    }

    /// <summary>No video decoder on this player: there is no thumbnail.</summary>
    public static Texture2D GetVideoThumbnail(string videoPath, int maxSize = -1, double captureTimeInSeconds = -1.0, bool markTextureNonReadable = true, bool generateMipmaps = true, bool linearColorSpace = false)
    {
        return null;
    }
}
