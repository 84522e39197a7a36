/*
 * Decodes a lobby-server packet into a fresh T through read, logging and returning false on
 * failure and calling OnInit on success. Its log line prints the packet type and the packet
 * serialized as JSON.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RALVEREL
{
    public class LsCommand<T> : PkCommand where T : hs_network.pk_encoder, new()
    {
        protected readonly T _pk = new();

        public override bool TryRead(PacketObject packetObject)
        {
            if (!_pk.read(packetObject))
            {
                HSDebug.ErrLog(typeof(T).ToString(), "Read data Error!!! [{0}]", _pk.GetType().Name);
                return false;
            }

            OnInit();
            return true;
        }

        protected override void WriteLog()
        {
            HSDebug.Log(string.Format("ls_recv : {0}\n", typeof(T)), JsonConvert.SerializeObject(_pk));
        }
    }
}
