/*
 * Certificate handlers for UnityWebRequest that accept a server only when the public key in its
 * certificate matches an expected string. Both classes work the same way and differ only in which
 * configured key PUB_KEY returns. The virtual property lets a subclass supply another key.
 */
using System;
using Cysharp.Threading.Tasks;
using System.Security.Cryptography.X509Certificates;
using UnityEngine.Networking;

public class PassWithPublicKey : CertificateHandler
{
    public static bool AlwaysPass;

    protected virtual string PUB_KEY { get { return RALVEREL.Api.Domains.PublicKey; } }

    /// <summary>
    /// GetPublicKeyString gives the key as a hex string, which is compared by exact, case-sensitive
    /// Equals. Returning false makes the request fail. The static AlwaysPass flag applies to every
    /// instance of this class.
    /// </summary>
    protected override bool ValidateCertificate(byte[] certificateData)
    {
        var cert = new X509Certificate2(certificateData); // 証明書(本物)
        var pk = cert.GetPublicKeyString();  // 受け取ったリソースの公開鍵

        if (AlwaysPass || pk.Equals(PUB_KEY))
        {
            return true;
        }
        HSDebug.ErrLog(nameof(ValidateCertificate), $"pk:{pk}");

        return false;   // 想定してない公開鍵だと受信キャンセル
    }
}

public class PassWithPublicKeyAkamai : CertificateHandler
{
    public static bool AlwaysPass;

    protected virtual string PUB_KEY { get { return RALVEREL.Api.Domains.PublicKeyAkamai; } }

    protected override bool ValidateCertificate(byte[] certificateData)
    {
        var cert = new X509Certificate2(certificateData); // 証明書(本物)
        var pk = cert.GetPublicKeyString();  // 受け取ったリソースの公開鍵

        if (AlwaysPass || pk.Equals(PUB_KEY))
        {
            return true;
        }
        HSDebug.ErrLog(nameof(ValidateCertificate), $"pk:{pk}");

        return false;   // 想定してない公開鍵だと受信キャンセル
    }
}
