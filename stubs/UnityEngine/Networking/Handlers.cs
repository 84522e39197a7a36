// Stand-in for UnityEngine.Networking's download/upload/certificate handlers and WWWForm.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine.Networking
{
    /// <summary>
    /// The request hands over the whole response body at once through ReceiveBody when it finishes,
    /// and only then do data and text see it; DownloadHandlerTexture decodes those bytes on first
    /// read of texture; WWWForm keeps parallel lists of names, values, file names and types and
    /// serialises them as percent-encoded pairs, or as a multipart body once any binary data is
    /// added.
    /// </summary>
    public class DownloadHandler : IDisposable
    {
        private byte[] m_Data;
        internal bool m_Done;

        public bool isDone => m_Done;
        public string error { get; internal set; }

        public byte[] data => GetData();
        public string text => GetText();

        protected virtual byte[] GetData() => m_Data;

        protected virtual string GetText()
        {
            byte[] d = GetData();
            return d == null ? "" : Encoding.UTF8.GetString(d);
        }

        // Called when the whole body has arrived.
        internal virtual void ReceiveBody(byte[] body)
        {
            m_Data = body;
            m_Done = true;
        }

        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public DownloadHandlerBuffer() { }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        private readonly bool m_Readable = true;
        private Texture2D m_Texture;

        public DownloadHandlerTexture() { }
        /// <summary>
        /// The readable flag is stored but never read, so it has no effect here, whereas in Unity a
        /// non-readable download gives a texture whose pixels cannot be read on the CPU.
        /// </summary>
        public DownloadHandlerTexture(bool readable) { m_Readable = readable; }

        // Built from the received bytes on first read, as Unity does.
        public Texture2D texture
        {
            get
            {
                byte[] d = data;
                if (m_Texture == null && isDone && d != null && d.Length > 0)
                {
                    var tex = new Texture2D(2, 2);
                    if (!tex.LoadImage(d))
                        throw new InvalidOperationException("Failed to decode the downloaded image");
                    m_Texture = tex;
                }
                return m_Texture;
            }
        }

        public static Texture2D GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerTexture)?.texture;
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;
        public byte[] data => m_Data;
        public string contentType { get; set; }
        public float progress { get; internal set; }
        public virtual void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_Data = data; }
    }

    public class CertificateHandler : IDisposable
    {
        // Unity's default refuses every certificate; subclasses decide.
        protected virtual bool ValidateCertificate(byte[] certificateData) => false;

        internal bool ValidateCertificateNative(byte[] certificateData) => ValidateCertificate(certificateData);

        public void Dispose() { }
    }
}

namespace UnityEngine
{
    // Builds a form body: url-encoded, or multipart when binary data is added.
    public class WWWForm
    {
        private readonly List<string> m_Names = new List<string>();
        private readonly List<byte[]> m_Values = new List<byte[]>();
        private readonly List<string> m_FileNames = new List<string>();
        private readonly List<string> m_Types = new List<string>();
        private readonly byte[] m_Boundary;
        private bool m_ContainsFiles;

        public WWWForm()
        {
            m_Boundary = Encoding.ASCII.GetBytes("----UnityForm" + Guid.NewGuid().ToString("N").Substring(0, 24));
        }

        public void AddField(string fieldName, string value) => AddField(fieldName, value, Encoding.UTF8);

        public void AddField(string fieldName, string value, Encoding e)
        {
            m_Names.Add(fieldName);
            m_FileNames.Add(null);
            m_Values.Add(e.GetBytes(value ?? ""));
            m_Types.Add("text/plain; charset=\"" + e.WebName + "\"");
        }

        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());

        public void AddBinaryData(string fieldName, byte[] contents) => AddBinaryData(fieldName, contents, null, null);
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) => AddBinaryData(fieldName, contents, fileName, null);

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_ContainsFiles = true;
            m_Names.Add(fieldName);
            m_Values.Add(contents ?? Array.Empty<byte>());
            m_FileNames.Add(fileName ?? fieldName + ".dat");
            m_Types.Add(mimeType ?? "application/octet-stream");
        }

        public Dictionary<string, string> headers
        {
            get
            {
                var h = new Dictionary<string, string>();
                h["Content-Type"] = m_ContainsFiles
                    ? "multipart/form-data; boundary=\"" + Encoding.ASCII.GetString(m_Boundary) + "\""
                    : "application/x-www-form-urlencoded";
                return h;
            }
        }

        public byte[] data
        {
            get
            {
                var ms = new MemoryStream();
                if (m_ContainsFiles)
                {
                    byte[] dash = Encoding.ASCII.GetBytes("--");
                    byte[] crlf = Encoding.ASCII.GetBytes("\r\n");
                    for (int i = 0; i < m_Names.Count; i++)
                    {
                        Write(ms, dash); Write(ms, m_Boundary); Write(ms, crlf);
                        string disp = "Content-Disposition: form-data; name=\"" + m_Names[i] + "\"";
                        if (m_FileNames[i] != null) disp += "; filename=\"" + m_FileNames[i] + "\"";
                        Write(ms, Encoding.UTF8.GetBytes(disp)); Write(ms, crlf);
                        Write(ms, Encoding.UTF8.GetBytes("Content-Type: " + m_Types[i])); Write(ms, crlf);
                        Write(ms, crlf);
                        Write(ms, m_Values[i]); Write(ms, crlf);
                    }
                    Write(ms, dash); Write(ms, m_Boundary); Write(ms, dash); Write(ms, crlf);
                }
                else
                {
                    for (int i = 0; i < m_Names.Count; i++)
                    {
                        if (i > 0) ms.WriteByte((byte)'&');
                        Write(ms, Encoding.ASCII.GetBytes(Uri.EscapeDataString(m_Names[i])));
                        ms.WriteByte((byte)'=');
                        Write(ms, Encoding.ASCII.GetBytes(Uri.EscapeDataString(Encoding.UTF8.GetString(m_Values[i]))));
                    }
                }
                return ms.ToArray();
            }
        }

        private static void Write(Stream s, byte[] b) => s.Write(b, 0, b.Length);
    }
}
