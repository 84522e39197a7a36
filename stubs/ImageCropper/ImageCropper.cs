// Stand-in for the ImageCropper plug-in (global ImageCropper): no one can crop on this player, so every crop ends with result false.
using UnityEngine;

public class ImageCropper
{
    [System.Flags]
    public enum Button
    {
        None = 0,
        Flip = 1,
        Rotate = 2,
    }

    public delegate void OnImageCropped(bool result, Texture originalImage, Texture2D croppedImage);
    public delegate void ImageResizePolicy(ref int width, ref int height);

    public class Settings
    {
        public bool ovalSelection = false;
        public bool autoZoomEnabled = true;
        public Color imageBackground = Color.black;
        public Button visibleButtons = Button.None;
        public float selectionMinAspectRatio = 0f;
        public float selectionMaxAspectRatio = 0f;
    }

    private static ImageCropper _instance;

    public static ImageCropper Instance => _instance ??= new ImageCropper();

    /// <summary>Calls back at once with result false: nothing was cropped.</summary>
    public void Show(Texture image, OnImageCropped onCrop, Settings settings = null, ImageResizePolicy croppedImageResizePolicy = null)
    {
        onCrop?.Invoke(false, image, null);
    }
}
