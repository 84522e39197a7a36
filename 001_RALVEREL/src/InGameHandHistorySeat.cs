/*
 * Builds and fills the seat layer of the hand-history table. For each seat location, Initialize
 * creates a player seat, a dealer mark and a chip pot, and collects the chat bubble already placed
 * under that location. Display first hides everything, then shows the seats taken in the parsed
 * hand. When the local user was in the hand, their seat and all others are mapped to display slots
 * through ConvertSeatIndexRealToDisplay. The four lists are indexed by display slot, so Initialize
 * must have run with at least the same MaxSeat before Display reads them.
 */
namespace RALVEREL
{
    using System.Collections.Generic;

    using UnityEngine;
    using Cysharp.Threading.Tasks;

    public class InGameHandHistorySeat : UIMonoBehaviour
    {
        public void Initialize(
            long gcKey,
            InGameHandHistoryPopup.Setting setting,
            LocationContainer locationContainer,
            GamePrefab gamePrefab
            )
        {
            this._locationContainer = locationContainer;
            this._gamePrefab = gamePrefab;

            // Objects from an earlier Initialize are destroyed immediately so repeated calls do
            // not stack seats; chat bubbles are only removed from the list because they belong to
            // the location container and are not created here.
            foreach (var seat in this._playerSeats)
            {
                DestroyImmediate(seat.gameObject);
            }
            this._playerSeats.Clear();

            foreach (var dealer in this._dealerMarks)
            {
                DestroyImmediate(dealer.gameObject);
            }
            this._dealerMarks.Clear();

            foreach (var chip in this._chips)
            {
                DestroyImmediate(chip.gameObject);
            }
            this._chips.Clear();
            this._chatBubbles.Clear();

            for (int i = 0; i < setting.MaxSeat; ++i)
            {
                // SeatGroup must hold at least MaxSeat entries.
                SeatLocation seatLocation = this._locationContainer.SeatGroup[i];

                // 플레이어 시트
                PlayerSeat playerSeatObj = this.Instantiate<PlayerSeat>(this._gamePrefab.PlayerSeat, seatLocation.PlayerSeat, seatLocation.PlayerSeat.position);
                playerSeatObj.SetActive(false);
                // Seats start hidden with null seat info and profile opening off; Display supplies
                // the real seat info later.
                playerSeatObj.Initialize(
                    setting.ClubNo,
                    null,
                    setting.RingType,
                    gcKey,
                    i,
                    setting.SiNo,
                    can_show_profile_: false
                    );
                playerSeatObj.SetPosition_Straddle(seatLocation);
                playerSeatObj.HandHistoryYn = true;
                this._playerSeats.Add(playerSeatObj);

                // 딜러 마크
                GameObject dealerMarkObj = this.InstantiateGameObject(this._gamePrefab.DealerMark, seatLocation.DealerMark, seatLocation.DealerMark.position);
                this._dealerMarks.Add(dealerMarkObj);
                dealerMarkObj.SetActive(false);

                GGPot chipObj = this.Instantiate<GGPot>(this._gamePrefab.Pot, seatLocation.GainChip, seatLocation.GainChip.position);
                this._chips.Add(chipObj);

                // 채팅?(평상시에는 알아서 동작하므로, 세팅만 해주면 됨)
                this._chatBubbles.Add(seatLocation.ChatEmoji.GetComponent<HandHistory_Upper_ChatBubble>());
            }
        }

        public void Display(InGameHandHistoryPopup.Setting setting, HandHistoryCOParser parser)
        {
            bool findMySeatIndex = false;
            int myIndex = 0;

            // 재설정보다 초기화를 먼저 하자
            for (int i = 0; i < setting.MaxSeat; ++i)
            {
                // Everything is hidden in its own pass before any seat is shown, because the
                // second pass writes to displayIndex, which can differ from i; hiding inside the
                // same loop could switch off a slot already filled for a lower seat.
                this._playerSeats[i].gameObject.SetActive(false);
                this._dealerMarks[i].SetActive(false);
                this._chips[i].gameObject.SetActive(false);
                this._chatBubbles[i].gameObject.SetActive(false);

                HandHistoryCOParser._s_user user = parser.GetUser(i);
                if (user != null)
                {
                    // The local user's real seat is found here so the second pass can map every
                    // seat relative to it; if the user is not in the hand, seats keep their real
                    // index.
                    if (FSMonoSingleton<AccountManager>.Instance.GetUserNo() == user.seat_info.GetUserInfo().GetUserNo())
                    {
                        myIndex = i;
                        findMySeatIndex = true;
                    }
                }
            }

            for (int i = 0; i < setting.MaxSeat; ++i)
            {
                HandHistoryCOParser._s_user user = parser.GetUser(i);
                if (user != null)
                {
                    // 화면에 표시하는곳의 index
                    int displayIndex = findMySeatIndex ? TableCommonFuction.ConvertSeatIndexRealToDisplay(i, setting.RingType, myIndex) : i;

                    PlayerSeat player = this._playerSeats[displayIndex];
                    GGPot chip = this._chips[displayIndex];
                    
                    player.gameObject.SetActive(true);
                    // A chip pot shows only for a positive win_money; zero leaves it hidden.
                    bool pot_yn = 0L < user.win_money;
                    chip.gameObject.SetActive(pot_yn);
                    chip.DispChips(user.win_money, pot_yn, setting.Tour, setting.ClubNo, parser.BB);
                    player.SetSeatInfo(user.seat_info);

                    // The local user's seat info is flagged as their own before Refresh redraws
                    // the seat.
                    if (player.GetSeatInfo().GetUserInfo().GetUserNo() == FSMonoSingleton<AccountManager>.Instance.GetUserNo())
                    {
                        player.GetSeatInfo().SetMySeat(true);
                    }
                    player.Refresh();

                    if (user.seat_type == HandHistoryCOParser._e_seat_type.straddle)
                    {
                        // Straddle seats show the straddle bubble with a zero amount; every other
                        // seat hides it so no bubble carries over from an earlier hand.
                        player.SetStraddleBubble(gcd._e_straddle_bubble.no_look_allin, 0L);
                    }
                    else
                    {
                        player.HideStraddleBubble();
                    }

                    if (setting.BountyTy != tour._e_bounty.none)
                    {
                        // The third argument is the bounty gained in this hand: a start of 100 and
                        // a last value of 150 give 50.
                        player.GetBounty().Display(user.bounty_info.beShot, user.bounty_info.StartBounty, user.bounty_info.LastBounty - user.bounty_info.StartBounty);
                    }

                    if (user.win_yn)
                    {
                        PlayerStatusPanel playerStatus = player.GetPlayerStatusPanel();
                        // The win display needs both a status panel and a known scoop flag: true
                        // shows a scoop, false a normal win, and null shows nothing.
                        if (playerStatus.IsAssigned() && user.scoop_yn.HasValue)
                        {
                            playerStatus.DisplayWin(user.scoop_yn.Value ? _e_win_type.scoop : _e_win_type.normal);
                        }
                    }

                    this._dealerMarks[displayIndex].SetActive(user.seat_type == HandHistoryCOParser._e_seat_type.dealer ||
                                                              user.seat_type == HandHistoryCOParser._e_seat_type.sb_and_dealer ||
                                                              user.seat_type == HandHistoryCOParser._e_seat_type.button_blind);

                    // 채팅 이모지
                    if (0 < parser.GetPayOut(i))
                    {
                        // The payout is looked up by the real seat i, but the bubble turned on is
                        // the one at displayIndex, beside the seat as shown.
                        this._chatBubbles[displayIndex].gameObject.SetActive(true);
                        this._chatBubbles[displayIndex].SetDisp(setting.Tour, setting.ClubNo, parser.GetPayOut(i));
                    }
                    else
                    {
                        this._chatBubbles[displayIndex].gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Clones origin under parent, places it at the given world position and resets scale and
        /// local rotation; returns null when origin is null, or when the clone has no component of
        /// type T.
        /// </summary>
        protected T Instantiate<T>(GameObject origin, Transform parent, Vector3 position) where T : Component
        {
            if (origin == null)
            {
                return default(T);
            }
            GameObject go = GameObject.Instantiate<GameObject>(origin, parent);
            if (go == null)
            {
                return default(T);
            }
            go.transform.position = position;
            go.transform.localScale = Vector3.one;
            go.transform.localRotation = Quaternion.identity;

            return go.GetComponent<T>();
        }

        /// <summary>
        /// Same placement as Instantiate&lt;T&gt;, but returns the GameObject itself.
        /// </summary>
        protected GameObject InstantiateGameObject(GameObject origin, Transform parent, Vector3 position)
        {
            if (origin == null)
            {
                return null;
            }
            GameObject go = GameObject.Instantiate<GameObject>(origin, parent);
            if (go == null)
            {
                return null;
            }
            go.transform.position = position;
            go.transform.localScale = Vector3.one;
            go.transform.localRotation = Quaternion.identity;

            return go;
        }

        /// <summary>
        /// These lists run in parallel: entry i of each belongs to display slot i.
        /// </summary>
        private List<PlayerSeat> _playerSeats = new(); // 플레이어 좌석
        private List<GameObject> _dealerMarks = new(); // 딜러 마크
        private List<GGPot> _chips = new(); // 팟에 따른 칩 표시
        private List<HandHistory_Upper_ChatBubble> _chatBubbles = new();                          // 채팅버블

        private LocationContainer _locationContainer;
        private GamePrefab _gamePrefab;
    }
}
