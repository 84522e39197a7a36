using Com.TheFallenGames.OSA.Core;

namespace RALVEREL
{
    public abstract class BaseViewHolder<TModel> : BaseItemViewsHolder
    {
    }

    public abstract class ItemModel<T>
    {
        protected T _data;

        public virtual T data
        {
            get { return _data; }
            set { _data = value; }
        }
    }

    /// <summary> スクロール使用基底クラス </summary>
    public abstract class BaseScroll<TModelData, TModel, TParams, TItemViewsHolder> : OSA<TParams, TItemViewsHolder>
        where TModel : ItemModel<TModelData>, new()
        where TParams : Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab
        where TItemViewsHolder : ResizableViewHolder<TModel>, new()
    {
        /// <summary> ページ数変更コールバック </summary>
        public UnityEngine.Events.UnityAction<int> onChangeLastIndex;
        public Com.TheFallenGames.OSA.DataHelpers.SimpleDataHelper<TModel> Data { get; private set; }

        [UnityEngine.SerializeField]
        private UnityEngine.GameObject _noDataGo;

        protected int _viewLastIndex;
        public int ViewLastIndex
        {
            get { return _viewLastIndex; }
            set
            {
                _viewLastIndex = value;
                onChangeLastIndex?.Invoke(_viewLastIndex);
            }
        }

        #region OSA implementation

        protected override void Awake()
        {
            base.Awake();
            Data = new Com.TheFallenGames.OSA.DataHelpers.SimpleDataHelper<TModel>(this);
        }

        protected override TItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new TItemViewsHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            return instance;
        }
        #endregion

        /// <summary> 表示更新 </summary>
        public virtual void SetDisp(int totalCount, int startIdx, System.Collections.Generic.IList<TModelData> models)
        {
            _viewLastIndex = startIdx;

            if (0 == totalCount)
            {
                // データが存在しないときは消す
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                int modelCount = Data.Count;

                if (modelCount < totalCount)
                {
                    // 今のデータをMAXまで増やす
                    var new_models = new System.Collections.Generic.List<TModel>();
                    for (int i = modelCount; i < totalCount; i++)
                    {
                        new_models.Add(new TModel());
                    }
                    Data.InsertItemsAtEnd(new_models);
                }
                else if (modelCount > totalCount)
                {
                    // ここに来ることはないはず
                    Data.RemoveItemsFromEnd(modelCount - totalCount);
                }
                // あいてる分は上から入れる
                for (int i = 0; i < models.Count; ++i)
                {
                    Data[i + startIdx].data = models[i];
                    this.ForceUpdateViewsHolderIfVisible(i + startIdx);
                }
            }

            // スクロール先頭へ
            if (0 == startIdx && 0 < totalCount) ScrollTo(0, 0.0f);

            if (Util.UnityObjectExtensions.IsAssigned(_noDataGo))
            {
                _noDataGo.SetActive(0 == totalCount);
            }
        }

        protected override void UpdateViewsHolder(TItemViewsHolder newOrRecycled)
        {
#if !UI_UNIT_TEST
            var model = Data[newOrRecycled.ItemIndex];

            var viewsHolder = newOrRecycled as ResizableViewHolder<TModel>;

            viewsHolder.SetModel(model);

            if(ViewLastIndex < newOrRecycled.ItemIndex) ViewLastIndex = newOrRecycled.ItemIndex;
#endif
        }

        /// <summary> ページ数取得 </summary>
        public int GetPageCount()
        {
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }
    }
}
