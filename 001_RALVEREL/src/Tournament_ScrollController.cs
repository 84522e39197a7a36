/*
 * Builds a snapping pager from serialized panel objects and tells the parent popup about each
 * panel and which one is shown. Init adds every object to the SimpleScrollSnap and registers it
 * with the parent by position, then sets the starting panel. OnScrollEnd reports the current
 * panel's type to the parent, sends OnChangedView(true) to that panel and sends false to all the
 * others.
 */
using DanielLochner.Assets.SimpleScrollSnap;
using UnityEngine;

namespace RALVEREL
{
    public class Tournament_ScrollController : MonoBehaviour
    {
        [SerializeField]
        SimpleScrollSnap _scroll;

        [SerializeField]
        GameObject[] _objs;

        ITournament_InfomationPopup _satellite_popop;

        public void Init(ITournament_InfomationPopup parent, int startIdx)
        {
            _satellite_popop = parent;

            for (int i = 0; i < _objs.Length; ++i)
            {
                _scroll.AddToBack(_objs[i]);
                // The parent receives each panel under its position in _objs, read back from the
                // scroll's Panels list.
                _satellite_popop.AddListPanel(i, _scroll.Panels[i]);
            }

            // Set only after every panel has been added.
            _scroll.startingPanel = startIdx;
        }

        public void RemovePanel(int idx)
        {
            _scroll.Remove(idx);
        }

        public void OnScrollEnd()
        {
            // Every panel must carry an IHierarchyTourInformation component. GetPanelIndex returns
            // the popup's panel type, not the position in the scroll.
            var ret = _scroll.Panels[_scroll.CurrentPanel].GetComponent<IHierarchyTourInformation>();
            _satellite_popop.OnChangeTab(ret.GetPanelIndex());

            for (int i = 0; _scroll.Panels.Length > i; ++i)
            {
                var panel = _scroll.Panels[i].GetComponent<IHierarchyTourInformation>();
                panel.OnChangedView(_scroll.CurrentPanel == i);
            }
        }

        public void GoToPanel(int idx_, bool direct_ = false)
        {
            _scroll.GoToPanel(idx_, direct_);
        }
    }
}
