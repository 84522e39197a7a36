// Stand-in for the ImageCropper plug-in (global ImageCropper): no one drags the selection on this player, so every crop is
// confirmed at once with the plug-in's default selection.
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

    /// <summary>
    /// Crops the default selection, the largest centred area whose aspect ratio lies within the settings' limits, to the
    /// size the resize policy gives, and calls back with result true (false for no image).
    /// </summary>
    public void Show(Texture image, OnImageCropped onCrop, Settings settings = null, ImageResizePolicy croppedImageResizePolicy = null)
    {
        if (image == null || image.width <= 0 || image.height <= 0) { onCrop?.Invoke(false, image, null); return; }
        settings ??= new Settings();
        int w = image.width, h = image.height;
        if (settings.selectionMinAspectRatio > 0f && w < h * settings.selectionMinAspectRatio) h = Mathf.Max(1, Mathf.RoundToInt(w / settings.selectionMinAspectRatio));
        else if (settings.selectionMaxAspectRatio > 0f && w > h * settings.selectionMaxAspectRatio) w = Mathf.Max(1, Mathf.RoundToInt(h * settings.selectionMaxAspectRatio));
        int outW = w, outH = h;
        croppedImageResizePolicy?.Invoke(ref outW, ref outH);
        var cropped = new Texture2D(outW, outH);
        if (image is Texture2D source)
        {
            // nearest pixel of the centred selection
            Color[] from = source.GetPixels(), to = new Color[outW * outH];
            int x0 = (image.width - w) / 2, y0 = (image.height - h) / 2;
            for (int y = 0; y < outH; ++y)
                for (int x = 0; x < outW; ++x)
                    to[y * outW + x] = from[(y0 + y * h / outH) * image.width + x0 + x * w / outW];
            cropped.SetPixels(to);
            cropped.Apply();
        }
        onCrop?.Invoke(true, image, cropped);
    }
}
