using System;
using System.Collections;

namespace hs_network
{
    /// <summary>
    /// Link-level packets of group 0xFF00. ls_handler handles them itself and never hands them
    /// to the game: low 0 keep-alive (both ways), 1 secret-number request (client), 2 secret
    /// numbers (server), 3 secret-number acknowledgement (client), 4 app background notice
    /// (client).
    /// </summary>
    public static class control_ptype
    {
        public const ushort Group = 0xFF00;
        public const ushort AlivePing = 0;
        public const ushort SecretNumReq = 1;
        public const ushort SecretNumRes = 2;
        public const ushort SecretCLRPT = 3;
        public const ushort AppBackgroundReq = 4;

        public static uint Make(ushort low_)
        {
            return ((uint)Group << 16) | low_;
        }
    }

    /// <summary>Keep-alive, no body. Either end sends it when it has sent nothing for a while.</summary>
    public class HSD_AlivePing : pk_encoder
    {
        public HSD_AlivePing()
        {
            _pk_type = _e_packet_type.cmd;
            set(control_ptype.Make(control_ptype.AlivePing));
        }
    }

    /// <summary>First packet of a link (client), scrambled with the InitBuf words. No body.</summary>
    public class MPCS_SecretNumReq : pk_encoder
    {
        public MPCS_SecretNumReq()
        {
            _pk_type = _e_packet_type.cmd;
            set(control_ptype.Make(control_ptype.SecretNumReq));
        }
    }

    /// <summary>
    /// The server's answer to MPCS_SecretNumReq, still under the InitBuf words: eight UInt32.
    /// Afterwards the client receives with words 0, 1, 2, 7 and sends with 3, 4, 5, 6; the
    /// server does the mirror image and sends nothing more until MPCS_SecretCLRPT arrives.
    /// </summary>
    public class MPSC_SecretNumRes : pk_encoder
    {
        public const int Count = 8;
        public UInt32[] dwSecretNum = new UInt32[Count];

        public MPSC_SecretNumRes()
        {
            _pk_type = _e_packet_type.cmd;
            set(control_ptype.Make(control_ptype.SecretNumRes));
        }

        public override bool ReadContent(byte[] buf_, ref int idx_)
        {
            UInt32[] nums = new UInt32[Count];
            for (int i = 0; i < Count; ++i)
            {
                if (!read_uint(ref nums[i], buf_, ref idx_)) return false;
            }
            dwSecretNum = nums;
            return true;
        }

        public override bool WriteContent(ArrayList buffer)
        {
            if (dwSecretNum == null || dwSecretNum.Length != Count) return false;
            for (int i = 0; i < Count; ++i)
            {
                if (!write_uint(buffer, dwSecretNum[i])) return false;
            }
            return true;
        }
    }

    /// <summary>
    /// The client's acknowledgement, the first packet under the new send words. No body.
    /// </summary>
    public class MPCS_SecretCLRPT : pk_encoder
    {
        public MPCS_SecretCLRPT()
        {
            _pk_type = _e_packet_type.cmd;
            set(control_ptype.Make(control_ptype.SecretCLRPT));
        }
    }

    /// <summary>The app went to the background (true) or came back (false).</summary>
    public class HSD_APP_BACKGROUND_REQ : pk_encoder
    {
        public bool is_background;

        public HSD_APP_BACKGROUND_REQ()
        {
            _pk_type = _e_packet_type.cmd;
            set(control_ptype.Make(control_ptype.AppBackgroundReq));
        }

        public HSD_APP_BACKGROUND_REQ(bool is_background_) : this()
        {
            is_background = is_background_;
        }

        public override bool ReadContent(byte[] buf_, ref int idx_)
        {
            return read_bool(ref is_background, buf_, ref idx_);
        }

        public override bool WriteContent(ArrayList buffer)
        {
            return write_bool(buffer, is_background);
        }
    }
}
