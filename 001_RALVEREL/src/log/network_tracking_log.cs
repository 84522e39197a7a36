/*
 * Builds network diagnostic records that serialize to JSON through tracking_log.to_json, which
 * returns an empty string instead of throwing when serialization fails. network_tracking_log
 * captures the device id, the current reachability and a fixed "PC" platform at construction.
 * Types 100 to 102 add error details, and type 100 can collect DNS lookups whose resolution errors
 * are stored in exception_info rather than thrown. Type 102 also reads the socket client's IP and
 * the device SCID when constructed, so the socket manager singleton must be reachable then.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net;
using UnityEngine;

namespace log
{
    public class exception_info
    {
        public string Message { get; set; } = "";
        public string Source { get; set; } = "";
        public string StackTrace { get; set; } = "";
    }

    public class dns_lookup
    {
        public string domain { get; set; } = "";
        public string host_name { get; set; } = "";
        public List<string> addresses { get; set; } = new List<string>();

        public exception_info exception { get; set; } = new exception_info();

        public dns_lookup(string ipOrHostOrUrl)
        {
            if (!string.IsNullOrWhiteSpace(ipOrHostOrUrl))
                if (ipOrHostOrUrl.Contains("http://") || ipOrHostOrUrl.Contains("https://"))
                    ipOrHostOrUrl = new System.Uri(ipOrHostOrUrl).Host;

            // Blank input, or a URL whose host is empty, is the case that throws outside the try
            // block.
            if (string.IsNullOrWhiteSpace(ipOrHostOrUrl))
                throw new System.ArgumentException("ipOrHostOrUrl is null or white space.");

            domain = ipOrHostOrUrl;
            
            try
            {
                // Dns.GetHostEntry is synchronous and blocks the calling thread until resolution
                // finishes or fails.
                var host = Dns.GetHostEntry(ipOrHostOrUrl);
                host_name = host.HostName;
                var arr = host.AddressList;
                // With no addresses, host_name is still recorded and addresses stays an empty
                // list.
                if (arr == null || arr.Length == 0)
                    return;
                foreach (var item in arr)
                    addresses.Add(item.ToString());
            }
            catch (System.Exception e)
            {
                // A resolution failure is recorded here and the constructor still completes, with
                // domain set and addresses possibly empty.
                exception.Message = e.Message;
                exception.Source = e.Source;
                exception.StackTrace = e.StackTrace;
            }
        }
    }

    public class google_check
    {
        public string res_message { get; set; } = "";
        public exception_info exception { get; set; } = new exception_info();
    }

    public class tracking_log
    {
        public int type { get; set; }

        public tracking_log(int type_)
        {
            type = type_;
        }

        public virtual string to_json()
        {
            try
            {
                return JsonConvert.SerializeObject(this);
            }
            catch { }
            return "";
        }
    }

    public class network_tracking_log : tracking_log
    {
        public string device_id { get; set; } = "";
        public int network_type { get; set; }
        public string client_platform { get; set; } = "";

        public network_tracking_log(int type_)
            : base(type_)
        {
            device_id = RALVEREL.GlobalFunction.GetDeviceCID();
            // Stores the NetworkReachability value as a number: 0 not reachable, 1 carrier data, 2
            // local area network.
            network_type = (int)Application.internetReachability;
            client_platform = "PC";
        }
    }

    public class tracking_log_type_100 : network_tracking_log
    {
        public int error_type { get; set; }
        public long error_code { get; set; }
        public string error_message { get; set; } = "";
        public exception_info exception { get; set; } = new exception_info();
        public google_check get_google { get; set; } = new google_check();
        public List<dns_lookup> lookups { get; set; } = new List<dns_lookup>();

        public tracking_log_type_100()
            : base(100)
        {
        }

        /// <summary>
        /// Returns false for blank input or when the dns_lookup constructor throws, such as on a
        /// malformed URL; a failed DNS resolution still adds an entry and returns true, with the
        /// error held in that entry's exception.
        /// </summary>
        public bool TryAddLookUp(string ipOrHostOrUrl)
        {
            if (string.IsNullOrWhiteSpace(ipOrHostOrUrl))
                return false;

            try
            {
                lookups.Add(new dns_lookup(ipOrHostOrUrl));
                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    public class tracking_log_type_101 : network_tracking_log
    {
        public int error_type { get; set; }
        public long error_code { get; set; }
        public string error_message { get; set; } = "";
        public exception_info exception { get; set; } = new exception_info();

        public tracking_log_type_101()
            : base(101)
        {
        }
    }

    public class tracking_log_type_102 : network_tracking_log
    {
        public string client_ip { get; set; } = "";
        public string guid { get; set; } = "";
        public string error_message { get; set; } = "";

        public tracking_log_type_102()
            : base(102)
        {
            client_ip = RALVEREL.LazySingleton<RALVEREL.SocketManager>.Instance.Client.Ip;
            guid = RALVEREL.GlobalFunction.GetDeviceSCID();
        }
    }
}
