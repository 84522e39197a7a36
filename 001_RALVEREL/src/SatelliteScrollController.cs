using DanielLochner.Assets.SimpleScrollSnap;

using UnityEngine;

namespace RALVEREL
{
    public class SatelliteScrollController : MonoBehaviour
    {
        [SerializeField]
        SatelliteInformationPopup _satellite_popop;

        [SerializeField]
        SimpleScrollSnap _scroll = null;
        [SerializeField]
        GameObject[] _objs = null;

        void Awake()
        {
            
        }

        public void SetPanel(int starting_idx_)
        {
            _satellite_popop.InitListPanel((int)SatelliteInformationPopup.E_PANEL_TYPE.MAX);
            // Public tours build four panels; otherwise the count is the numeric value of
            // E_PANEL_TYPE.MAX, so only the tabs before center get panels. Panel i is registered as
            // tab i, so the order of _objs must match E_PANEL_TYPE.
            int count_ = _satellite_popop.IsPublicTour() ? 4 : (int)SatelliteInformationPopup.E_PANEL_TYPE.MAX;
            for(int i = 0; i < count_; ++i)
            {
                _scroll.AddToBack(_objs[i]);
                _satellite_popop.AddListPanel(i, _scroll.Panels[i]);
            }

            // The starting panel is set only after the panels are added, and ScrollSettingEnd runs
            // last, once every tab has its panel.
            _scroll.startingPanel = starting_idx_;
            _satellite_popop.ScrollSettingEnd();
        }

        public void OnScrollEnd()
        {
            // The scroll's current panel index is passed through as the tab index.
            _satellite_popop.OnChangeTab(_scroll.CurrentPanel);
        }

        public void GoToPanel(int idx_, bool direct_ = false)
        {
            _scroll.GoToPanel(idx_, direct_);
        }
    }
}
