/*
 * Shows a game's state as a badge: SetDisp activates the child object matching the state and, when
 * a text is assigned, fills it with the state's localized label.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>Badge of a game's state in data lists: one object per state (ready, in progress, ended), with a text.</summary>
    public class UIGameState : MonoBehaviour
    {
        [SerializeField] private GameObject[] _stateObjs = new GameObject[0];
        [SerializeField] private Text _stateText;

        public void SetDisp(_e_game_state state_)
        {
            // Entry i is shown only when i equals the state's enum value, so the array order must
            // follow the enum; null entries are skipped.
            for (int i = 0; i < _stateObjs.Length; i++)
                if (_stateObjs[i] != null) _stateObjs[i].SetActive(i == (int)state_);
            if (_stateText != null)
            {
                string key;
                switch (state_)
                {
                    case _e_game_state.ready: key = "label_game_state_ready"; break;
                    case _e_game_state.progress: key = "label_game_history_inprogress"; break;
                    // Every state other than ready and progress gets the ended label.
                    default: key = "label_game_state_end"; break;
                }
                _stateText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(key);
            }
        }
    }
}
