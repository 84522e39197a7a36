/*
 * Base row component: SetDisp draws a model; _csf serves the scroll's sizing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameChatItem : MonoBehaviour
    {
        public ContentSizeFitter _csf;
        public virtual void SetDisp(InGameChatEmojiScroll.Model model) { }
    }
}
