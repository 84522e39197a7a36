/*
 * Pairs a role string set in the Inspector with the button that selects it, for ClubTabRoleGroup
 * to read.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ClubTabRole : UIMonoBehaviour
    {
        // @formatter:off
        [SerializeField] string _role;
        [SerializeField] Button _button;
        public string Role => _role;
        public Button Button => _button;
        // @formatter:on
    }
}
