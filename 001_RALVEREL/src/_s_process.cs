using System;
using hs_network;

namespace RALVEREL
{
    /// <summary>
    /// One table process started by the lobby (PC edition): its gc key and process id, its window
    /// handle once the channel handshake is done (zero until then), where the table belongs, and
    /// the summary the lobby keeps from relayed packets to sort windows and pick the table that
    /// needs attention (big blind, tournament buy-in/start/stage, action timer).
    /// </summary>
    public class _s_process
    {
        public IntPtr handle = IntPtr.Zero;
        public long gc_key;
        public int process_id;

        public int club_no;
        public int tour_no;
        public int table_no;

        public long bb;
        public long buyin;
        public long start_time;
        public tour._e_satellite_stage satellite_stage;

        public _e_time timer_type;
        public gcs_base._s_timer timer;

        public _s_process(long gc_key_, int process_id_, int club_no_, int tour_no_, int table_no_)
        {
            gc_key = gc_key_;
            process_id = process_id_;
            club_no = club_no_;
            tour_no = tour_no_;
            table_no = table_no_;
        }
    }

    /// <summary>One packet taken off the WM_COPYDATA channel: segment, protocol number and bytes.</summary>
    public struct _s_pc_recv_data
    {
        public ushort high;
        public ushort low;
        public PacketObject pko;
    }
}
