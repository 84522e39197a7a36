/*
 * Fills one observer page, turning on one avatar slot for each spectator in the page's list and
 * hiding the remaining slots; a null page leaves every slot as it was.
 */
using UnityEngine;

namespace RALVEREL
{
    public class InGameRealTimeResultObserverItem : MonoBehaviour
    {
        [SerializeField] private UIAvatar[] _avatarUis;

        public void SetDisp(InGameRealTimeResultObserverScroll.ModelData modelData)
        {
            if (modelData == null)
            {
                return;
            }

            for (var i = 0; i < _avatarUis.Length; i++)
            {
                if (i < modelData.data.Count)
                {
                    // Checked first so an already active slot is not activated again.
                    if (!_avatarUis[i].gameObject.activeSelf)
                    {
                        _avatarUis[i].gameObject.SetActive(true);
                    }

                    _avatarUis[i].SetAvatar(modelData.data[i].nickname, modelData.data[i].user_img, modelData.data[i].user_membership);
                    _avatarUis[i].SetFlag(modelData.data[i].country_code);
                }
                else
                {
                    _avatarUis[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
