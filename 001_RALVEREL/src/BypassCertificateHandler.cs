using System.Security.Cryptography.X509Certificates;
using UnityEngine.Networking;

namespace RALVEREL
{
    public class BypassCertificateHandler : CertificateHandler
    {
        /// <summary>
        /// Accepts a server certificate only when its chain builds to a root this device trusts.
        /// </summary>
        protected override bool ValidateCertificate(byte[] certificateData)
        {
            using (var certificate = new X509Certificate2(certificateData))
            using (var chain = new X509Chain())
                return chain.Build(certificate);
        }
    }
}
