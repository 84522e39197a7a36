/*
 * An info bubble with one text; Clear hides the bubble and empties its text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ClubMemberInfoBubble : UIMonoBehaviour
    {
        [SerializeField]
        private Text _text;

        public Text Text => _text;

        public void Clear()
        {
            SetActive(false);
            _text.text = string.Empty;
        }
    }
}
