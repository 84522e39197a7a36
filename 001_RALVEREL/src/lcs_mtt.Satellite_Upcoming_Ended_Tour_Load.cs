/*
 * Defines three packets that encode and decode themselves through the pk_encoder base. One is an
 * end-of-list response carrying an error code and a view id. The other two are a request and
 * response pair: the request asks for an ended tour by number, and the response returns that
 * tour's records. Each constructor marks the packet as a request or response and sets its packet
 * id. ReadContent consumes fields from a byte buffer in a fixed order, and WriteContent appends
 * them in that same order, so the two methods must change together.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using hs_network;

namespace RALVEREL
{
public partial class lcs_mtt
{
    public class P_Satellite_Upcoming_List_End_RES : pk_encoder
    {
        public ls._e_err_t err_cd;
        public int view_uid;
        public P_Satellite_Upcoming_List_End_RES() { _pk_type = _e_packet_type.res; set(Satellite_Upcoming_List_End_RES); }

        public override bool ReadContent(byte[] buf_, ref int idx_)
        {
            // Fields are read in the order WriteContent writes them, and any failed read aborts
            // the whole decode.
            if( false == read_int(ref err_cd, buf_, ref idx_) ) return false;
            if( false == read_int(ref view_uid, buf_, ref idx_) ) return false;

            // Decoding succeeds only if the reads left idx_ inside the buffer; for example, idx_
            // ending at 9 on an 8-byte buffer fails.
            return buf_.Length < idx_ ? false : true;
        }
        public override bool WriteContent(ArrayList buffer)
        {
            // The error code goes out as its int value, matching the read_int used on decode.
            if( false == write_int(buffer, (int)err_cd) ) return false;
            if( false == write_int(buffer, view_uid) ) return false;
            return true;
        }

        /// <summary>
        /// Returns false for a null argument, otherwise true only when err_cd and view_uid both
        /// match.
        /// </summary>
        public bool is_same(ref P_Satellite_Upcoming_List_End_RES rh_, bool eable_list_ = false)
        {
            if ( null == rh_ ) return false;
            if (err_cd != rh_.err_cd) return false;
            if (view_uid != rh_.view_uid) return false;
            return true;
        }
    }

    public class P_Ended_Tour_Load_REQ : pk_encoder
    {
        public int tour_no;
        public P_Ended_Tour_Load_REQ() { _pk_type = _e_packet_type.req; set(Ended_Tour_Load_REQ); }

        public override bool ReadContent(byte[] buf_, ref int idx_)
        {
            if( false == read_int(ref tour_no, buf_, ref idx_) ) return false;

            return buf_.Length < idx_ ? false : true;
        }
        public override bool WriteContent(ArrayList buffer)
        {
            if( false == write_int(buffer, tour_no) ) return false;
            return true;
        }

        public bool is_same(ref P_Ended_Tour_Load_REQ rh_, bool eable_list_ = false)
        {
            if ( null == rh_ ) return false;
            if (tour_no != rh_.tour_no) return false;
            return true;
        }
    }

    public class P_Ended_Tour_Load_RES : pk_encoder
    {
        public ls._e_err_t err_cd;
        public int tour_no;
        public List<lcs_base._s_open_tour_base> tour_info;

        public P_Ended_Tour_Load_RES() 
        { 
            _pk_type = _e_packet_type.res; 
            set(Ended_Tour_Load_RES);
            // Creating the list here means a newly built response holds an empty list rather than
            // null.
            tour_info = new List<lcs_base._s_open_tour_base>();
        }

        public override bool ReadContent(byte[] buf_, ref int idx_)
        {
            if( false == read_int(ref err_cd, buf_, ref idx_) ) return false;
            if( false == read_int(ref tour_no, buf_, ref idx_) ) return false;
            // The tour records come after the two ints, so this read must stay third.
            if( false == read_list(ref tour_info, buf_, ref idx_) ) return false;

            return buf_.Length < idx_ ? false : true;
        }
        public override bool WriteContent(ArrayList buffer)
        {
            if( false == write_int(buffer, (int)err_cd) ) return false;
            if( false == write_int(buffer, tour_no) ) return false;
            if( false == write_list(buffer, tour_info) ) return false;
            return true;
        }

        /// <summary>
        /// Returns false for null, otherwise matches on err_cd and tour_no.
        /// </summary>
        public bool is_same(ref P_Ended_Tour_Load_RES rh_, bool eable_list_ = false)
        {
            if ( null == rh_ ) return false;
            if (err_cd != rh_.err_cd) return false;
            if (tour_no != rh_.tour_no) return false;
            return true;
        }
    }
}
}
