/*
 * Recycling list whose item count follows the server's total, while rows arrive in pages. SetDisp
 * grows or shrinks the list to the total with empty models and fills the slice that starts at
 * startIdx. UpdateViewsHolder binds each row and raises ViewLastIndex, whose setter calls
 * onChangeLastIndex so the owner can request more rows.
 */
using System;
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using UnityEngine;
using UnityEngine.Events;
using SimpleDataHelper = Com.TheFallenGames.OSA.DataHelpers.SimpleDataHelper<RALVEREL.LobbyClubUnionDataScroll.Model>;


namespace RALVEREL
{

public class LobbyClubUnionDataScroll : Com.TheFallenGames.OSA.Core.OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, LobbyClubUnionDataScroll.ViewHolder>
{
    [SerializeField] private GameObject _noDataGo = null;

    public SimpleDataHelper Data { get; private set; }

    /// <summary>
    /// Called from the ViewLastIndex setter on every assignment, even when the value has not
    /// changed.
    /// </summary>
    public UnityAction<int> onChangeLastIndex = null;
    private int _viewLastIndex = 0;
    public int ViewLastIndex
    {
        get { return _viewLastIndex; }
        set
        {
            _viewLastIndex = value;
            onChangeLastIndex?.Invoke(_viewLastIndex);
        }
    }

    /// <summary>
    /// Data is created before base.Awake; until then it is null, and the panel's ResetScroll checks
    /// for that.
    /// </summary>
    protected override void Awake()
    {
        Data = new SimpleDataHelper(this);
        base.Awake();
    }


    /// <summary>
    /// Sets _viewLastIndex directly, so no callback fires here. Example: empty list, total 100,
    /// startIdx 0 and 10 models give 100 empty models, of which 0 to 9 get data.
    /// </summary>
    public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
    {
        _viewLastIndex = startIdx;

        if (totalCount == 0)
        {
            Data.RemoveItems(0, Data.Count);
        }
        else
        {
            int preCnt = Data.Count;
            if (preCnt < totalCount)
            {
                List<Model> newItems = new List<Model>();

                for (int i = preCnt; i < totalCount; i++)
                {
                    newItems.Add(new Model());
                }

                Data.InsertItemsAtEnd(newItems);
            }
            else if (preCnt > totalCount)
            {
                Data.RemoveItemsFromEnd(preCnt - totalCount);
            }


            // startIdx plus models.Count must not exceed totalCount, or the Data index goes out of
            // range.
            for (int i = 0; i < models.Count; i++)
            {
                Data[i + startIdx].data = models[i];
                ForceUpdateViewsHolderIfVisible(i + startIdx);
            }
        }

        // Only a page that starts at 0 and has rows scrolls back to the top.
        if (startIdx == 0 && totalCount > 0)
        {
            ScrollTo(0, 0);
        }

        _noDataGo.SetActive(totalCount == 0);
    }

    /// <summary>
    /// Page size comes from the item prefab through GlobalFunction.CalcPageCount.
    /// </summary>
    public int GetPageCount()
    {
        return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
    }



    #region OSA implementation

    protected override ViewHolder CreateViewsHolder(int itemIndex)
    {
        var instance = new ViewHolder();
        instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
        return instance;
    }

    /// <summary>
    /// ViewLastIndex only ever goes up here, and each raise reaches the panel's paging check.
    /// </summary>
    protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
    {
        newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

        if (ViewLastIndex < newOrRecycled.ItemIndex)
        {
            ViewLastIndex = newOrRecycled.ItemIndex;
        }
    }


    public class ModelData
    {
        public int clubNo;
        public lcs.P_Union_Data club;
    }
    public class Model
    {
        public ModelData data;
    }

    public class ViewHolder : BaseItemViewsHolder
    {
        public void SetModel(Model model)
        {
            if (model == null)
            {
                return;
            }

            root.GetComponent<LobbyClubUnionDataItem>().SetDisp(model.data);
        }
    }

    #endregion
}

}
