/*
 * Holds one list row, which carries either table-view data or tour data. IsTour records which
 * constructor filled the row. IsExpanded holds the row's expanded state and starts false.
 */
using UnityEngine;
using UnityEngine.UI;

using DanielLochner.Assets.SimpleScrollSnap;

using Localization;

using static RALVEREL.lcs;


namespace RALVEREL
{
    public sealed class ListItemData
    {
        public _s_table_view_data _ring_data { get; set; }
        public _s_open_tour_info _tour_data { get; set; }
        public bool IsExpanded { get; set; }
        public bool IsTour { get; set; }

        public ListItemData()
        {
            _ring_data = null;
            _tour_data = null;
            IsExpanded = false;
            IsTour = false;
        }

        /// <summary>
        /// Leaves _tour_data null and IsTour false, which marks the row as table data.
        /// </summary>
        public ListItemData(_s_table_view_data data_)
        {
            _ring_data = data_;
            IsExpanded = false;
            IsTour = false;
        }

        public ListItemData(_s_open_tour_info data_)
        {
            _tour_data = data_;
            IsExpanded = false;
            IsTour = true;
        }
    }
}
