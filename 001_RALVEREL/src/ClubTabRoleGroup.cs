/*
 * Merges several role tabs into one event. Awake wires each tab's button to raise OnSelectTab with
 * that tab's role string. EnumerateTab visits the tabs in array order.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace RALVEREL
{
    public class ClubTabRoleGroup : UIMonoBehaviour
    {
        [SerializeField] private ClubTabRole[] Tabs; // @formatter:off
        [Space]
        public UnityEvent<string> OnSelectTab;
		// @formatter:on

        private void Awake()
        {
            foreach (var tab in Tabs)
            {
                // The lambda captures the loop variable, so each button reports its own tab's
                // role.
                tab.Button.onClick.AddListener(() =>
                {
                    OnSelectTab?.Invoke(tab.Role);
                });                
            }
        }

        public void EnumerateTab(System.Action<ClubTabRole> action)
        {
            foreach (var tab in Tabs)
            {
                action?.Invoke(tab);
            }
        }
    }
}
