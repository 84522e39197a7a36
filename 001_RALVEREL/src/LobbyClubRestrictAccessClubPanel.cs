/*
 * Restrict-access panel for a club inside a union. Initialize sends the union club restrict-game
 * Get request for targetClubNo, and the response fills the shared game items through UpdateInfo.
 * On confirm, the edited bounds and the MTT freeroll flag are copied into the received entries,
 * which are sent back along with the club's union from ClubManager.
 */
using static RALVEREL.lcs;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    public class LobbyClubRestrictAccessClubPanel : LobbyClubRestrictAccessPanel
    {
        /// <summary>
        /// Entries from the last Get response. OnClickConform edits and resends these same objects,
        /// so it expects a response to have arrived.
        /// </summary>
        private List<P_Club_RestrictGame> _datas;

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            if(pk is lcs_club.P_Club_Union_Club_RestrictGame_Get_RES get_res)
            {
                OnGetRes(get_res);
            }
        }

        public override void Initialize(int clubNo, int targetClubNo, long targetUserNo, string targetUserRole)
        {
            base.Initialize(clubNo, targetClubNo, targetUserNo, targetUserRole);

            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Club_RestrictGame_Get_REQ(clubNo, targetClubNo);
        }

        void OnGetRes(lcs_club.P_Club_Union_Club_RestrictGame_Get_RES res)
        {
            _datas = res.datas;
            foreach (var item in res.datas)
            {
                // Each game's keypad upper bound is the response's default max for its category:
                // MTT, SNG, or ring for everything else. The lower bound is always 0.
                if (ModuleGameType.IsMtt(item.si))
                {
                    UpdateInfo(item.si, 0, res.mtt_default_max, item.min, item.max, item.is_restrict_freeroll);
                }
                else if(ModuleGameType.IsSng(item.si))
                {
                    UpdateInfo(item.si, 0, res.sng_default_max, item.min, item.max, item.is_restrict_freeroll);
                }
                else
                {
                    UpdateInfo(item.si, 0, res.ring_default_max, item.min, item.max, item.is_restrict_freeroll);
                }
            }
        }

        protected override void OnClickConform()
        {
            foreach(var item in _datas)
            {
                if (ModuleGameType.IsMtt(item.si))
                {
                    // Only MTT entries take the freeroll flag, and they read it from the single
                    // shared toggle.
                    item.is_restrict_freeroll = _viewHolder.ToggleMttFreeRole.IsSelected();
                    
                }

                // The lookup expects every entry's si to have a matching item in _itemDict;
                // otherwise the dictionary throws KeyNotFoundException.
                item.min = _itemDict[item.si].Min;
                item.max = _itemDict[item.si].Max;
            }

            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Club_RestrictGame_Set_REQ(_clubNo, LazySingleton<ClubManager>.Instance.get_club_union(_clubNo), _targetClubNo, _datas);
        }

        protected override void OnClickGuide()
        {
            // Opens the guide in club mode, so no role is passed.
            FSMonoSingleton<PopupManager>.Instance.ShowClubRestrictAccessGuidePopup(true, string.Empty);
        }
    }
}
