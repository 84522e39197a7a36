/*
 * Field holders for rows of a management menu: a title, a button and an arrow. Subclasses add an
 * icon, a status text, or upline user details. ManagementItemUpline switches between a linked view
 * with avatar, nickname and club id and a not-linked view.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ManagementItem : UIMonoBehaviour
    {
        public Text TitleText;
        public Button Button;
        public GameObject ArrowObj;
    }

    public class ManagementItemWithIcon : ManagementItem
    {
        public Image Icon;

    }

    public class ManagementItemUpline : ManagementItem
    {
        public UIAvatar UIAvatar;
        public Text TextNickname;
        public Text TextId;

        public GameObject LinkedObj;
        public GameObject NotLinkedObj;

        public void SetUILinked(UIAvatar.UIData uiData)
        {
            LinkedObj.SetActive(true);
            NotLinkedObj.SetActive(false);
            UIAvatar.SetUI(uiData);
            TextNickname.text = uiData.NickName;
            TextId.text = GlobalFunction.GetClubIDString(uiData.Id);
        }

        public void SetUINotLinked()
        {
            LinkedObj.SetActive(false);
            NotLinkedObj.SetActive(true);
        }

        public bool IsLinked()
        {
            // Reads the linked object's own active flag, so the result follows the last
            // SetUILinked or SetUINotLinked call even while a parent is hidden.
            return LinkedObj.activeSelf;
        }
    }

    public class ManagementItemWithStatus : ManagementItem
    {        
        public Text TextStatus;
    }
}
