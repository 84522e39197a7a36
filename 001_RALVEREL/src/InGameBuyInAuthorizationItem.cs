/*
 * Shows one pending buy-in applicant in the authorization list and turns its accept and reject
 * clicks into a call on the model's onClickApprove event, passing true or false with the user's
 * number. SetDisp binds a model, or blanks the row for null. Both button handlers share one guard:
 * a row with no model, or whose model already has onRequest set, ignores further clicks.
 */
namespace RALVEREL
{
    using UnityEngine;
    using UnityEngine.UI;

    public class InGameBuyInAuthorizationItem : MonoBehaviour
    {
        private void Start()
        {
            _acceptButton.onClick.AddListener(OnClickAccept);
            _rejectButton.onClick.AddListener(OnClickReject);
        }
        public void SetDisp(InGameBuyInAuthorizationScroll.ModelData data)
        {
            // A null model blanks the texts and clears _data, so the buttons do nothing until a
            // new user is shown.
            if (data == null)
            {
                _data = null;
                _nicknameText.text = string.Empty;
                _userIDText.text = string.Empty;
                return;
            }

            _data = data;

            // The avatar widget is optional; when it is not assigned, only the nickname and ID
            // texts are filled.
            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(_data.nickname, _data.user_img, _data.membership);
            }

            _nicknameText.text = _data.nickname;
            _userIDText.text = $"(ID: {_data.user_id} )";
        }
        private void OnClickAccept()
        {
            if (_data == null)
            {
                return;
            }

            if (_data.onRequest)
            {
                return;
            }

            // Setting onRequest before invoking marks the model as answered, so a second tap on
            // either button of this row sends nothing more.
            _data.onRequest = true;
            _data.onClickApprove.Invoke(true, _data.user_no);
        }
        private void OnClickReject()
        {
            if (_data == null)
            {
                return;
            }

            if (_data.onRequest)
            {
                return;
            }

            _data.onRequest = true;
            // Reject goes through the same onClickApprove event as accept; only the false flag
            // tells them apart.
            _data.onClickApprove.Invoke(false, _data.user_no);
        }

        [SerializeField]
        private Button _acceptButton;

        [SerializeField]
        private Button _rejectButton;

        [SerializeField]
        private UIAvatar _avatarUi;

        [SerializeField]
        private Text _nicknameText;

        [SerializeField]
        private Text _userIDText;

        InGameBuyInAuthorizationScroll.ModelData _data;
    }
}
