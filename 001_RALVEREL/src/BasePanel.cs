/*
 * Base for club panels. Init records the club number in _clubNo for subclasses to use, and Enter,
 * Exit and ResDataInfo are empty hooks that subclasses override. PanelSetting pairs a panel with a
 * step value of any type for setup in the inspector.
 */
using RALVEREL;
using UnityEngine;

namespace RALVEREL
{
    public class BasePanel : UIMonoBehaviour
    {
        protected int _clubNo = 0;

        public virtual void Init(int clubId)
        {
            _clubNo = clubId;
        }

        public virtual void Enter()
        {
        }
        public virtual void Exit()
        {
        }

        public virtual void ResDataInfo(hs_network.pk_encoder pk)
        {

        }
    }


    [System.Serializable]
    public class PanelSetting<TPanel, TType> where TPanel : BasePanel
    {
        /// <summary>
        /// Panel State
        /// </summary>
        [SerializeField]
        public TType Step;

        /// <summary>
        /// Panel
        /// </summary>
        [SerializeField]
        public TPanel Panel;
    }

}
