/*
 * Tracks one reservation choice for each table slot: a button type and a check flag. Each choice
 * is stamped with the slot table's SI number and stage number when it is set. Both getters return
 * the stored value only while the table now in that slot still has the same SI and stage numbers.
 * Otherwise they fall back to none or false, so a reservation lapses once the stage changes or
 * another table takes over the slot.
 */
using UnityEngine;

namespace RALVEREL
{
    public class ReserveInfoManager : FSMonoSingleton<ReserveInfoManager>
    {
        /// <summary>
        /// One record per slot; the `_si_no` and `_stage_no` fields record which table and stage
        /// the reservation was made for.
        /// </summary>
        public class _s_data
        {
            public _e_si_no _si_no;
            public long _stage_no;
            public RevBtn_t _reserve_type;
            public bool _reserve_check;

            public _s_data()
            {
                this.Clear();
            }

            public void Clear()
            {
                _si_no = _e_si_no.none;
                _stage_no = 0;
                _reserve_type = RevBtn_t.none;
                _reserve_check = false;
            }
        }

        /// <summary>
        /// One entry per table slot, indexed by gc index. The entries are only created in Awake, so
        /// the array holds nulls until then.
        /// </summary>
        private _s_data[] _datas = new _s_data[TableInfoManager.MaxCount];


        private void Awake()
        {
            for (int i = 0; i < TableInfoManager.MaxCount; i++)
            {
                _datas[i] = new _s_data();
            }
        }

        /// <summary>
        /// Valid indices run from 0 to MaxCount - 1, which is 0..3 with MaxCount = 4.
        /// </summary>
        private bool CheckIndex(int gc_index_)
        {
            if (gc_index_ < 0 || TableInfoManager.MaxCount <= gc_index_)
            {
                return false;
            }

            return true;
        }

        public void InitData(int gc_index_)
        {
            if (false == CheckIndex(gc_index_))
                return;

            _datas[gc_index_].Clear();
        }

        /// <summary>
        /// If the slot has no table, nothing is written and any earlier record stays as it was.
        /// </summary>
        public void SetCheck(int gc_index_, RevBtn_t reserve_type_, bool reserve_check_)
        {
            if (false == CheckIndex(gc_index_))
                return;

            TableInfo tableInfo = TableInfoManager.Instance.GetTableInfo(gc_index_);
            if (null == tableInfo)
                return;

            _datas[gc_index_]._si_no = tableInfo.GetSINo();
            _datas[gc_index_]._stage_no = tableInfo.GetStageNo();

            _datas[gc_index_]._reserve_type = reserve_type_;
            _datas[gc_index_]._reserve_check = reserve_check_;
        }

        public RevBtn_t GetReserveType(int gc_index_)
        {
            if (false == CheckIndex(gc_index_))
                return RevBtn_t.none;

            TableInfo tableInfo = TableInfoManager.Instance.GetTableInfo(gc_index_);
            if (null == tableInfo)
                return RevBtn_t.none;

            // For example, a record set at stage 3 returns none once the table reports stage 4,
            // though the record itself is kept.
            if (_datas[gc_index_]._si_no != tableInfo.GetSINo() || _datas[gc_index_]._stage_no != tableInfo.GetStageNo())
                return RevBtn_t.none;

            return _datas[gc_index_]._reserve_type;
        }

        public bool GetReserveCheck(int gc_index_)
        {
            if (false == CheckIndex(gc_index_))
                return false;

            TableInfo tableInfo = TableInfoManager.Instance.GetTableInfo(gc_index_);
            if (null == tableInfo)
                return false;

            if (_datas[gc_index_]._si_no != tableInfo.GetSINo() || _datas[gc_index_]._stage_no != tableInfo.GetStageNo())
                return false;

            return _datas[gc_index_]._reserve_check;
        }


    }
}
