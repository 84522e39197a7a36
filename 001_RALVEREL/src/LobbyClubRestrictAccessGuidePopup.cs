/*
 * Bottom popup explaining restrict access, closed by its confirm button. ShowPopup chooses its
 * texts from the is_club parameter. In club mode both title and body come from fixed localization
 * keys. In member mode the title is built by ModuleClub from the role parameter, and the body uses
 * the member guide text.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
    public class LobbyClubRestrictAccessGuidePopup : BottomPopupMonoBehaviour
    {
        [SerializeField] Text _titleText;
        [SerializeField] Text _contentText;
        [SerializeField] Button _buttonConfirm;

        public LobbyClubRestrictAccessGuidePopup() : base(PopupController.PopupType.ClubMemberRestrictAccessGuide)
        {
        }

        protected override void Start()
        {
            base.Start();

            // Confirm only closes the popup; no request is sent.
            _buttonConfirm.onClick.AddListener(OnClickClose);
        }

        public override bool ShowPopup()
        {
            RectTransform rectTransform = transform.GetComponent<RectTransform>();
            if (rectTransform != null)
            {
                UIUtil.SetOffsets(rectTransform, 0, 0, 0, 0);
            }

            if (_vParam.GetBool("is_club"))
            {
                _titleText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_restrict_access_club");
                // ParceNewLine runs on the body texts only, not on the titles.
                _contentText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_restrict_access_union_guide").ParceNewLine();
            }
            else
            {
                _titleText.text = ModuleClub.GetString_RestrictTitle(_vParam.GetString("role"), "");
                _contentText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_restrict_access_guide").ParceNewLine();
            }


            return true;
        }
    }
}
