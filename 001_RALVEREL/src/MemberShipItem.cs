using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// One club membership tier of MemberShipPanel / MemberShipScroll: member limit, days and
    /// diamond price. The buy button starts the two-step purchase (Purchase_Step1_REQ); its answer
    /// opens the confirm popup.
    /// </summary>
    public class MemberShipItem : MonoBehaviour
    {
        [SerializeField] private Text _memberLimitText;
        [SerializeField] private Text _dayText;
        [SerializeField] private Text _priceText;
        [SerializeField] private Button _buyButton;

        private MemberShipScroll.ModelData _data;

        private void Awake()
        {
            _buyButton.onClick.AddListener(OnClickBuy);
        }

        public void SetDisp(MemberShipScroll.ModelData data_)
        {
            _data = data_;
            if (null == data_)
            {
                gameObject.SetActive(false);
                return;
            }

            gameObject.SetActive(true);
            _memberLimitText.text = GlobalFunction.DisplayNumerical(data_.memberLimit);
            _dayText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_membership_days").ParceNewLine(), data_.day);
            _priceText.text = GlobalFunction.DisplayNumerical(data_.price);
        }

        private void OnClickBuy()
        {
            if (null == _data)
                return;

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // The relay fields come back in the step-1 answer for the confirm popup; the current
            // member limit is the catalogue's for the club's level (0 without a membership).
            int curLevel = LazySingleton<ClubManager>.Instance.GetMemberShipLevel(_data.clubNo);
            var cur = ModuleClub.GetClubMembershipInfos().Find(x => x.lv == curLevel);
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Membership_Purchase_Step1_REQ(
                _data.clubNo, (byte)_data.level, cur?.member ?? 0, _data.price, _data.memberLimit, _data.day);
        }
    }
}
