using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>One line of the tournament detail sheet: a value and an optional second text; hidden when it does not apply.</summary>
    public class Lobby_Mtt_Infomation_Detail_Text_Item : MonoBehaviour
    {
        [SerializeField] private Text _valueText;
        [SerializeField] private Text _subText;

        public void Show(string value_, string sub_ = "")
        {
            gameObject.SetActive(true);
            if (_valueText != null) _valueText.text = value_ ?? string.Empty;
            if (_subText != null)
            {
                _subText.text = sub_ ?? string.Empty;
                _subText.gameObject.SetActive(!string.IsNullOrEmpty(sub_));
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
