/*
 * Shows a union found before joining and sends the join request when the user confirms. ShowPopup
 * reads the pre-join packet from the parameters and fills the name, id and master texts.
 * OnClickJoin reuses that packet's union_no, so ShowPopup must run before the join button is used.
 */
namespace RALVEREL
{
    using UnityEngine.UI;
    using UnityEngine;
    using Cysharp.Threading.Tasks;
    using Localization;
    using Util;
    /// <summary>
    /// 2023.07.11
    /// </summary>
    public class Lobby_Club_Union_Join2_Popup : BasePopupMonoBehaviour
    {
        #region UI Obj

        [SerializeField]
        private Text _union_name_text;

        [SerializeField]
        private Text _union_id_text;

        [SerializeField]
        private Text _union_master_nickname_text;

        [SerializeField]
        private Text _union_master_id_text;

        #endregion

        #region Private

        private lcs_club.P_Club_Union_Join_Before_RES _union_join_before_pk;
        private int _club_no                        = 0;

        #endregion

        public Lobby_Club_Union_Join2_Popup() : base(PopupController.PopupType.Union_Join2) {}

        public override long onGetGCKey()
        {
            return 0;
        }
        
        public override bool ShowPopup()
        {
            var rect           = transform.GetComponent<RectTransform>();
            if (rect is not null)
            {
                UIUtil.SetOffsets(rect, 0, 0, 0, 0);
            }

            // The packet is passed under "Union_Join_Before"; if it is missing, reading club_no
            // throws.
            _union_join_before_pk = (lcs_club.P_Club_Union_Join_Before_RES)_vParam.GetObject( "Union_Join_Before" );
            _club_no = _union_join_before_pk.club_no;

            _union_name_text.text = _union_join_before_pk.union_name;
            // The union id and master id go through GetClubIDString, the same formatter the club
            // detail popup uses for club ids.
            _union_id_text.text = _union_join_before_pk.uinon_id.GetClubIDString();
            _union_master_nickname_text.text = _union_join_before_pk.union_master_nickname;
            _union_master_id_text.text = _union_join_before_pk.union_master_user_id.GetClubIDString();

            return true;
        }    
        
        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }
        
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }

        public void OnClickJoin()
        {
            // Sends the numeric union_no, not the displayed id, and leaves the popup open.
            LazySingleton< SocketManager >.Instance.Sender.lcs_club_P_Club_Union_Join_REQ(_club_no, _union_join_before_pk.union_no);
        }
    }
}
