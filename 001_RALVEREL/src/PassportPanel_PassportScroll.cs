/*
 * Keeps a snap-scroll of passport items in step with a brand list and reports the centered brand
 * to the parent panel. SetDisp reuses existing panels and adds or removes at the back to match the
 * new count. It then calls SelectPassport, which requests the tour list for the current panel;
 * OnScrollEnd repeats that request after each swipe.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DanielLochner.Assets.SimpleScrollSnap;
using static RALVEREL.lcs;
using UnityEngine.EventSystems;
using Util;
using static UnityEngine.UI.GridLayoutGroup;

namespace RALVEREL
{
    /// <summary>
    /// 여권 스크롤
    /// </summary>
    public class PassportPanel_PassportScroll : MonoBehaviour
    {
        #region Serialized Variables
        [SerializeField] private PassportPanel _parent;
        [SerializeField] private GameObject _obj;
        [SerializeField] private SimpleScrollSnap _scroll;
        [SerializeField] private GGNavigationBar _brand_navi;
        #endregion Serialized Variables

        #region Variables
        /// <summary>
        /// The list last passed to SetDisp; SelectPassport indexes it by the scroll's current
        /// panel.
        /// </summary>
        private List<P_Live_Brand> _lists = new List<P_Live_Brand>();
        #endregion Variables

        #region Public Functions

        /// <summary>
        /// 리스트 설정
        /// </summary>
        /// <param name="datas_"></param>
        /// 
        public void SetDisp(List<P_Live_Brand> datas_)
        {
            int pre_count_ = _lists.Count;
            _lists = datas_;

            // Positive only when the list shrank: 5 panels and 3 brands give 2 removals from the
            // back, while 2 panels and 4 brands give -2, so nothing is removed and indexes 2 and 3
            // are added below.
            int buffer_ = pre_count_ - datas_.Count;

            //1. 리스트 숫자 조절
            for (int i = 0; i < buffer_; i++)
            {
                _scroll.RemoveFromBack(); //뒤부터 삭제
            }
            for (int i = 0; i < datas_.Count; i++)
            {
                //1-1. 리스트에 개별 오브젝트가 없을 경우 생성
                if (pre_count_ <= i)
                {
                    _scroll.AddToBack(_obj);
                    // The appended panel is read back as child i, which relies on the content
                    // holding exactly i children before this add.
                    var new_ = _scroll.Content.GetChild(i);
                    if (null != new_)
                        new_.GetComponent<PassportPanel_PassportItem>().SetItemData(datas_[i]);
                }
                //1-2. 리스트에 개별 오브젝트가 있을 경우 데이터 설정
                else
                {
                    var new_ = _scroll.Content.GetChild(i);
                    if (null != new_)
                    {
                        new_.GetComponent<PassportPanel_PassportItem>().SetItemData(datas_[i]);
                    }
                }
            }

            SelectPassport();

            _brand_navi.InitData(datas_.Count, _scroll.CurrentPanel);

        }   //public void SetDisp(List<P_Live_Brand> datas_)

        /// <summary>
        /// 여권 선택
        /// </summary>
        public void SelectPassport()
        {
            // Skips when the current panel has no matching entry, for example when the list is
            // empty.
            if (_lists.Count <= _scroll.CurrentPanel)
                return;

            _brand_navi.SetPosition(_scroll.CurrentPanel);

            _parent.SendTourListPacket(_lists[_scroll.CurrentPanel].brand_2);
        }   //public void SelectPassport()

        /// <summary>
        /// 스크롤 종료 시
        /// </summary>
        public void OnScrollEnd()
        {
            SelectPassport();
        }   //public void OnScrollEnd()

        #endregion //Public Functions
    }
}
