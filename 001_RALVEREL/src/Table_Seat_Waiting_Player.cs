/*
 * Shows the seats of a waiting table: dealer, small blind and big blind markers, plus a
 * Waiting_Player view for each listed user. Awake gathers the Waiting_Player children, inactive
 * ones included, in hierarchy order, and that order is the seat index. SetDisp hides every view
 * and marker, places the markers, then fills and shows the player views named in the update
 * packet.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Table_Seat_Waiting_Player : MonoBehaviour
    {
        [SerializeField]
        private Image[] _blind_pos;

        private Waiting_Player[] _players;
        private void Awake()
        {
            _players = this.transform.GetComponentsInChildren<Waiting_Player>(true);
        }

        private void init()
        {
            for (int ii = 0; ii < _players.Length; ++ii)
            {
                _players[ii].gameObject.SetActive(false);
            }

            for (int ii = 0; ii < _blind_pos.Length; ++ii)
            {
                _blind_pos[ii].gameObject.SetActive(false);
            }
        }

        private void view_dealer(int seat_)
        {
            // Seats past the end of the marker array are ignored. Negative seats are screened out
            // in SetDisp.
            if (_blind_pos.Length <= seat_)
            {
                return;
            }

            // All three markers share the one Image of a seat, so a later marker on the same seat
            // replaces the sprite of an earlier one.
            _blind_pos[seat_].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite(ResourcesLoadType.Load.ToString(), "ggi_icon_dealer");
            _blind_pos[seat_].gameObject.SetActive(true);
        }

        private void view_sb(int seat_)
        {
            if (_blind_pos.Length <= seat_)
            {
                return;
            }

            _blind_pos[seat_].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite(ResourcesLoadType.Load.ToString(), "ggi_icon_SB");
            _blind_pos[seat_].gameObject.SetActive(true);
        }

        private void view_bb(int seat_)
        {
            if (_blind_pos.Length <= seat_)
            {
                return;
            }

            _blind_pos[seat_].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite(ResourcesLoadType.Load.ToString(), "ggi_icon_BB");
            _blind_pos[seat_].gameObject.SetActive(true);
        }

        /// <summary>
        /// Gives false for a seat past the end of the collected views or a null entry. On true,
        /// player_ holds the view for that seat.
        /// </summary>
        private bool Get_Waiting_Player(int seat_, out Waiting_Player player_)
        {
            player_ = null;
            if (_players.Length <= seat_)
            {
                return false;
            }

            return (null != (player_ = _players[seat_]));
        }

        public void SetDisp(bool isTour, int clubNo, lcs_club.P_Club_RG_Detail_Update_INFO info_)
        {
            // Hiding everything first means players and markers left out of this packet do not
            // stay visible.
            this.init();

            if (0 <= info_.dealer_seat)
            {
                this.view_dealer(info_.dealer_seat);
            }

            // The small blind is not drawn on the dealer's seat, so the dealer marker stays there.
            // The big blind is drawn last and wins any shared seat. Example: dealer 2, small blind
            // 2 and big blind 5 shows the dealer on seat 2 and BB on seat 5.
            if (0 <= info_.sb_seat && info_.sb_seat != info_.dealer_seat)
            {
                this.view_sb(info_.sb_seat);
            }

            if (0 <= info_.bb_seat)
            {
                this.view_bb(info_.bb_seat);
            }

            for (int ii = 0; ii < info_.list.Count; ++ii)
            {
                var data = info_.list[ii];
                // Null entries and seats without a view are skipped, and only the views that get
                // filled are shown.
                if ((null == data) ||
                    (false == this.Get_Waiting_Player(data.seat, out var player)))
                {
                    continue;
                }

                player.SetDisp(isTour, clubNo, data);

                player.gameObject.SetActive(true);
            }
        }
    }
}
