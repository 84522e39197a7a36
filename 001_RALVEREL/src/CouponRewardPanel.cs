/*
 * Reward panel whose UpdateUI writes a reward description and an info message into its two text
 * fields.
 */
namespace RALVEREL
{
    using Localization;
    using UnityEngine;
    using UnityEngine.UI;

    public class CouponRewardPanel : UIMonoBehaviour
    {
        [SerializeField] private Text _rewardText;
        [SerializeField] private Text _infoText;

        public void UpdateUI(string reward, string info)
        {
            _rewardText.text = reward;
            _infoText.text = info;
        }
    }
}
