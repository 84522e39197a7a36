/*
 * Holds inspector-assigned UI references (an avatar, texts and two GameObjects) for other code to
 * read and fill through public fields; it has no logic of its own.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameHandHistoryHolder : MonoBehaviour
    {
        [SerializeField] public UIAvatar            _avatarUi;
        [SerializeField] public Text                _nickname_text;
        [SerializeField] public Text[]              _position_text;
        [SerializeField] public GameObject          _other_obj;
        [SerializeField] public GameObject          _mine_obj;
        [SerializeField] public Text[]              _commonTexts;
    }
}
