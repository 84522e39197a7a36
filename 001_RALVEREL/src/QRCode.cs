/*
 * Wraps a QR texture together with a sprite built from it once at construction.
 */
using UnityEngine;


namespace RALVEREL
{
	// QR 코드
	public class QRCode
	{
	    #region Property

		public Texture2D Tex { get; private set; }

	    public Sprite Sprite { get; private set; }

		#endregion

		#region Constuctor

	    public QRCode(Texture2D texture2D)
	    {
	        Tex = texture2D;
	        Sprite = Texture2DUtils.ToSprite(texture2D);
	    }

		#endregion

		#region Public

		public byte[] GetTextureBytes(System.Func<Texture2D, byte[]> encodeFunc)
		{
			// Encodes the texture directly; on UnityException or ArgumentException it retries
			// through a copy from Texture2DUtils, and other exceptions propagate.
			try
			{
				return encodeFunc(Tex);
			}
			catch (UnityException)
			{
				return Texture2DUtils.ToTextureBytesFromCopy(Tex, encodeFunc);
			}
			catch (System.ArgumentException)
			{
				return Texture2DUtils.ToTextureBytesFromCopy(Tex, encodeFunc);
			}
		}

		#endregion

	}
}
