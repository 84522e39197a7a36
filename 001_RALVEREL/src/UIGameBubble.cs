/*
 * Sets a bubble's image and text from two ModuleGameType lookups that take the same _e_si_no
 * value, which fulfills ISiNo.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class UIGameBubble : UIMonoBehaviour, ISiNo
    {
        [SerializeField]
        private Image _image;
        [SerializeField]
        private TMPro.TextMeshProUGUI _text;

        public void SetSiNo(_e_si_no siNo)
        {
            _image.sprite = ModuleGameType.ToSprite_GameBubble(siNo);
            _text.text = ModuleGameType.ToGameString_Bubble(siNo);
        }

    }
}
