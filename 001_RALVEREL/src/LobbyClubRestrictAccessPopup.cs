/*
 * Full-screen popup that restricts access either for a club or for a member, depending on the
 * is_club parameter. ShowPopup reads the club and target parameters, shows one of its two panels,
 * initializes it and sets the title. ResDataInfo closes the popup on either set response. It
 * passes a get response to the panel of the matching mode and closes the popup when the get
 * response belongs to the other mode.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubRestrictAccessPopup : FullPopupMonoBehaviour
    {
        private bool _isClub;
        private int _clubNo;
        private int _targetClubNo;
        private long _targetUserNo;
        private string _targetUserRole;

        [SerializeField]
        private Text _textTitle;
        [SerializeField]
        private LobbyClubRestrictAccessClubPanel _panelClub;
        [SerializeField]
        private LobbyClubRestrictAccessMemberPanel _panelMember;

        protected LobbyClubRestrictAccessPopup() : base(PopupController.PopupType.ClubMemberRestrictAccess) { }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            // Zeroing all four offsets stretches the popup to its parent's rect.
            var rect = transform.GetComponent<RectTransform>();
            if (rect is not null)
            {
                UIUtil.SetOffsets(rect, 0, 0, 0, 0);
            }

            _isClub = _vParam.GetBool("is_club");
            _clubNo = _vParam.GetInt("club_no");
            _targetClubNo = _vParam.GetInt("target_club_no");
            _targetUserRole = _vParam.GetString("target_user_role");
            // The target user number is optional and becomes 0 when the parameter is missing.
            if (_vParam.IsExistKey("target_user_no"))
            {
                _targetUserNo = _vParam.GetLong("target_user_no");
            }
            else
            {
                _targetUserNo = 0;
            }

            if (_isClub)
            {
                _panelClub.SetActive(true);
                _panelMember.SetActive(false);

                _panelClub.Initialize(_clubNo, _targetClubNo, _targetUserNo, _targetUserRole);

                _textTitle.text = Localization.LocalizationService.Instance.GetTextByKey("title_restrict_access_club");
            }
            else
            {
                _panelClub.SetActive(false);
                _panelMember.SetActive(true);

                _panelMember.Initialize(_clubNo, _targetClubNo, _targetUserNo, _targetUserRole);

                // Without a target_user_role parameter, the member title is left as it was.
                if (_vParam.IsExistKey("target_user_role"))
                {
                    _textTitle.text = ModuleClub.GetString_RestrictTitle(_targetUserRole);
                }
            }

            return true;
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            // This branch covers every packet that is not one of the two set responses. Set
            // responses fall through to the close below.
            if ((pk is not lcs_club.P_Club_Member_AccessGame_Set_RES) &&
                (pk is not lcs_club.P_Club_Union_Club_RestrictGame_Set_RES))
            {
                if (pk is lcs_club.P_Club_Member_AccessGame_Get_RES)
                {
                    if (_isClub)
                    {
                        OnClickClose();
                        return;
                    }
                    else
                    {
                        _panelMember.ResDataInfo(pk);
                        return;
                    }
                }

                if (pk is lcs_club.P_Club_Union_Club_RestrictGame_Get_RES)
                {
                    if (!_isClub)
                    {
                        OnClickClose();
                        return;
                    }

                    _panelClub.ResDataInfo(pk);
                }

                // Any other packet type is ignored and the popup stays open.
                return;
            }

            OnClickClose();
        }
    }
}
