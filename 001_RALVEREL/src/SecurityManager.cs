/*
 * Singleton front for a security life-cycle object, which it creates in Awake by adding a
 * SecurityLifeCycle component. Before Awake runs, both kill flags read false and NotifyKill does
 * nothing.
 */
using UnityEngine;

namespace RALVEREL
{
    public class SecurityManager : FSMonoSingleton<SecurityManager>
    {
        private ISecurityLifeCycle _securityLifeCycle;
        
        public bool IsKillReady => _securityLifeCycle?.IsKillReady ?? false;

        public bool IsKillNotified => _securityLifeCycle?.IsKillNotified ?? false;

        private void Awake()
        {
            _securityLifeCycle = gameObject.AddComponent<SecurityLifeCycle>();
        }

        public void NotifyKill()
        {
            _securityLifeCycle?.NotifyKill();
        }

        public void SetAppGuardUniqueClientId(string uniqueClientId)
        {
        }
    }
}
