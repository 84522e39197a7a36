using UnityEngine;

namespace RALVEREL.ClubGameList
{
    // H_ResponsiveCardView에 전달되는 interface
    public interface IHierarchyNodeViewsHolder
    {
        int ItemIndex { get; }
        void UpdateViews(H_BaseModel model, IOSAExpand osa_expand_);
    }
    
    // H_ExpandController가 MVP구조의 파일이라 커플링이 어쩔 수 없이 일어남
    // 재활용 구조임에도 OSA의 헤더 미리보기/확장 코드에서 수행하던 쿼리를 넘기기위해 필요하게 됨. (perf 개선)
    public interface IOSAExpand
    {
        float GetModelCurrentSize(int item_idx_, H_BaseModel model);
        /// <summary>
        /// Both flags are optional and default to false.
        /// </summary>
        void ResetScroll (bool changed_tab_yn_ = false, bool is_req_rg_blind_list_ = false);
        void ResetScrollByFilter();
        void OnFilterExpandCollapseButtonClicked();
    }
}
