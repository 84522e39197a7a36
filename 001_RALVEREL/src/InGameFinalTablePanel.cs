/*
 * A final-table panel that shows a title and fills its scroll list with one model per entry of the
 * final-table data, each tagged with the club number.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.gcs_tco;

namespace RALVEREL
{
    public class InGameFinalTablePanel : BasePanel
    {
        [SerializeField] protected InGameFinalTableScroll _scroll;
        [SerializeField] private Text _titleText;

        private P_TGM_Enter_Final_Table_INFO _data;


        public void Init(int clubNo, string title, P_TGM_Enter_Final_Table_INFO data)
        {
            base.Init(clubNo);
            _data = data;

            _titleText.text = title;

            // Filling waits for the scroll's Initialized event so OSA is ready first; each Init
            // call adds another handler.
            _scroll.Initialized += () => ResList(data);
        }

        private void ResList(P_TGM_Enter_Final_Table_INFO res)
        {
            var models = new List<InGameFinalTableScroll.ModelData>();
            foreach (var item in res.datas)
            {
                models.Add(new InGameFinalTableScroll.ModelData { data = item, clubNo = _clubNo });
            }

            // The total equals the model count and the start is 0, so the whole list is replaced
            // and scrolled to the top.
            _scroll.SetDisp(models.Count, 0, models);
        }
    }
}
