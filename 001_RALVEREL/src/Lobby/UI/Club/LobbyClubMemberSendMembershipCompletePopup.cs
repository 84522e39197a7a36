/*
 * Shows the result of gifting a membership to a club member. ShowPopup reads the gift details from
 * the popup's parameter set _vParam and fills the avatar, nickname, club ID, description and
 * membership card image. For the description, a membership value of 1 selects the standard
 * benefits label and any other value selects the platinum one. For the card image, only a value of
 * 2 selects the XXL card and any other value selects the standard card. Start wires the confirm
 * button to close the popup, and ShowPopup always returns true.
 */
using RALVEREL;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace Lobby.UI.Club 
{
	public class LobbyClubMemberSendMembershipCompletePopup : FullPopupMonoBehaviour
	{
		[SerializeField] private Button _confirmButton;

        [SerializeField] private UIAvatar _avatarUi;
        [SerializeField] private Text     _playerIdText;
        [SerializeField] private Text     _playerNameText;
        [SerializeField] private Text     _descText;

        [SerializeField] private Image _memberShipImage;

        protected LobbyClubMemberSendMembershipCompletePopup() : base(PopupController.PopupType.ClubMemberSendMembershipComplete)
        {
        }

		protected override void Start()
		{
			base.Start();

			// The listener is added in Start, so it is attached once per instance when Unity first
			// runs the component.
			_confirmButton.onClick.AddListener(OnClickClose);
        }

        public override bool ShowPopup()
        {
            RectTransform rect = transform.GetComponent<RectTransform>();
            if (rect != null)
            {
                UIUtil.SetOffsets(rect, 0.0f, 0.0f, 0.0f, 0.0f);
            }

            // Avatar image fallback order is avatar_img, then avatar_img_prev, then the default
            // name, and an empty string counts as missing.
            string nImg = "avata_02";
            if (!string.IsNullOrEmpty(_vParam.GetString("avatar_img")))
            {
                nImg = _vParam.GetString("avatar_img");
            }
            else if (!string.IsNullOrEmpty(_vParam.GetString("avatar_img_prev")))
            {
                nImg = _vParam.GetString("avatar_img_prev");
            }
            // The membership int is cast through byte before the enum, so only its low byte is
            // kept.
            _avatarUi.SetAvatar(_vParam.GetString("player_nickname"), nImg, (_e_user_membership)(byte)_vParam.GetInt("membership"));
            _avatarUi.SetFlag(_vParam.GetString("flag_img"));
            _avatarUi.SetGrade(_vParam.GetString("role_img"));

            // 닉네임
            _playerNameText.text = _vParam.GetString("player_nickname");
            // UID
            _playerIdText.text = GlobalFunction.GetClubIDString(_vParam.GetString("player_id"));
            // 설명
            _descText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_send_membership_complated"), _vParam.GetInt("membership") == 1 ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_standard_benefits") : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_platinum_benefits") , _vParam.GetInt("day"));

            // 멤버십 카드 이미지
            _memberShipImage.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("NoCompress", (byte)_vParam.GetInt("membership") == 2 ? "ggi_membershipCard_XXL_Re" : "ggi_membershipCard_Standard_XXL_Re");
            return true;
        }
    }
}
