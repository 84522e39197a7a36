// Stand-in for the QR-code encoder plug-in's QRCodeEncodeController: encodes text into a QR-code texture
// (with the QRCoder package) and hands it to onQREncodeFinished.
using System.Collections;
using QRCoder;
using UnityEngine;

public class QRCodeEncodeController : MonoBehaviour
{
    public enum CodeMode { QR_CODE }

    public delegate void QREncodeFinished(Texture2D tex);

    public event QREncodeFinished onQREncodeFinished;

    public int e_QRCodeWidth = 256;
    public int e_QRCodeHeight = 256;

    static QRCodeEncodeController _instance;

    // the one in the scene, else a new one kept across scene loads
    public static QRCodeEncodeController Instance
    {
        get
        {
            if (_instance == null) _instance = FindObjectOfType<QRCodeEncodeController>();
            if (_instance == null)
            {
                var go = new GameObject(nameof(QRCodeEncodeController));
                _instance = go.AddComponent<QRCodeEncodeController>();
                DontDestroyOnLoad(go);
            }
            return _instance;
        }
    }

    // Black modules on white, scaled to e_QRCodeWidth x e_QRCodeHeight; returns 0, or -1 for empty text.
    public int Encode(string valueStr, CodeMode mode)
    {
        if (string.IsNullOrEmpty(valueStr)) return -1;
        QRCodeData data;
        using (var generator = new QRCodeGenerator())
            data = generator.CreateQrCode(valueStr, QRCodeGenerator.ECCLevel.M);
        var modules = data.ModuleMatrix;
        int n = modules.Count;
        int w = e_QRCodeWidth, h = e_QRCodeHeight;
        var pixels = new Color[w * h];
        for (int y = 0; y < h; y++)
        {
            // texture rows run bottom to top
            BitArray row = modules[(h - 1 - y) * n / h];
            for (int x = 0; x < w; x++)
                pixels[y * w + x] = row[x * n / w] ? Color.black : Color.white;
        }
        var tex = new Texture2D(w, h);
        tex.SetPixels(pixels);
        tex.Apply();
        onQREncodeFinished?.Invoke(tex);
        return 0;
    }
}
