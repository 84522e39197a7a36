/*
 * Implements ISecurityLifeCycle with both kill flags fixed at false and a NotifyKill that does
 * nothing.
 */
using UnityEngine;

namespace RALVEREL
{
    public class SecurityLifeCycle : MonoBehaviour, ISecurityLifeCycle
    {
        public bool IsKillReady => false;

        public bool IsKillNotified => false;

        public void NotifyKill()
        {

        }
    }
}
