using UnityEngine;

namespace RALVEREL.Splash
{
    /// <summary>
    /// Component that forwards its GameObject's FixedUpdate to one IManualFixedUpdate receiver.
    /// </summary>
    public class FixedUpdateLifeCycle : MonoBehaviour
    {
        private IManualFixedUpdate _receiver;

        public void Init(IManualFixedUpdate receiver)
        {
            _receiver = receiver;
        }

        private void FixedUpdate()
        {
            _receiver?.ManualFixedUpdate(Time.fixedDeltaTime);
        }
    }
}
