/*
 * Resolves a host name or URL to IP addresses and wraps the outcome in a LookUpResult. The result
 * carries a status, a UTC timestamp, the elapsed seconds and either the addresses or the
 * exception. LookUpAsync never throws for lookup errors: blank input, resolver exceptions and
 * empty answers all come back as failures.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace RALVEREL
{
    public class LookUpResult
    {
        public LookUpStatus Status;
        public DateTime DateTime;
        public float Duration;
        public IPAddress[] IpAddresses;
        public Exception Exception;

        /// <summary>
        /// The private constructor forces use of the three factories, which keep Status consistent
        /// with which of IpAddresses and Exception is set.
        /// </summary>
        private LookUpResult()
        {
        }

        /// <summary>
        /// Status None marks "no lookup yet", with a zero duration and neither addresses nor an
        /// exception.
        /// </summary>
        public static LookUpResult CreateNone()
        {
            return new LookUpResult()
            {
                Status = LookUpStatus.None,
                DateTime = DateTime.UtcNow,
                Duration = 0f,
                IpAddresses = null,
                Exception = null
            };
        }

        public static LookUpResult CreateFailure(float duration, Exception exception)
        {
            return new LookUpResult()
            {
                Status = LookUpStatus.Failed,
                DateTime = DateTime.UtcNow,
                Duration = duration,
                IpAddresses = null,
                Exception = exception
            };
        }

        public static LookUpResult CreateSuccess(float duration, IPAddress[] ipAddresses)
        {
            return new LookUpResult()
            {
                Status = LookUpStatus.Done,
                DateTime = DateTime.UtcNow,
                Duration = duration,
                IpAddresses = ipAddresses,
                Exception = null
            };
        }
    }

    public static class NetworkHelper
    {
        public static async UniTask<LookUpResult> LookUpAsync(string hostNameOrAddress)
        {
            float duration = 0;
            
            // Blank input fails immediately with a zero duration and no resolver call.
            if (string.IsNullOrWhiteSpace(hostNameOrAddress))
            {
                return LookUpResult.CreateFailure(duration,new Exception("url is null or white space"));
            }
            
            var stamp = Time.realtimeSinceStartup;

            // A string containing an http or https scheme is parsed as a URI and reduced to its
            // host, so any path or port is stripped before resolving.
            if(hostNameOrAddress.Contains("https://") || hostNameOrAddress.Contains("http://"))
                hostNameOrAddress = new Uri(hostNameOrAddress).Host;
            
            try
            {
                var ipAddresses = await Dns.GetHostAddressesAsync(hostNameOrAddress);
                // Duration is measured with Unity's real-time clock, so it is unaffected by
                // Time.timeScale.
                duration = Time.realtimeSinceStartup - stamp;
                
                if (ipAddresses == null || ipAddresses.Length == 0)
                {
                    // An empty answer is reported as a failure even though the resolver did not
                    // throw.
                    return LookUpResult.CreateFailure(duration, new Exception("entry.AddressList is null or empty"));
                }
                
                return LookUpResult.CreateSuccess(duration, ipAddresses);
            }
            catch (Exception e)
            {
                // When the resolver throws, duration is still 0, because it is only measured after
                // the await completes.
                return LookUpResult.CreateFailure(duration, e);
            }
        }
    }
}
