/*
 * Shows one game entry. SetDisp takes the label text and the image sprite from the same siNo, both
 * looked up through ModuleGameType.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace RALVEREL
{
    /// <summary>
    /// 게임 라벨
    /// </summary>
    public class GameLabel : MonoBehaviour
    {
        [SerializeField]
        Image _image; 
        [SerializeField]
        private TextMeshProUGUI _text;

        /// <summary>
        /// 디스플레이
        /// </summary>
        /// <param name="siNo"></param>
        public void SetDisp(_e_si_no siNo)
        {
            _text.text = ModuleGameType.ToGameString_List(siNo, true);
            // Text and sprite come from the same siNo, so they always describe one game.
            _image.sprite = ModuleGameType.ToSprite_GameLabel(siNo);
        }
    }
}
