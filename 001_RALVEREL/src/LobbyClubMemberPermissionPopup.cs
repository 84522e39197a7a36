/*
 * Full-screen popup that loads and edits the menu permissions of one club member. ShowPopup reads
 * club_no, member_user_no and member_role from the popup parameters, sets the texts and sends the
 * Get request. ResDataInfo passes the Get response to OnGetRes, which fills one toggle row per
 * permission entry; the Set response closes the popup. Confirm is enabled only while at least one
 * row differs from the disabled flags last stored in _datas. Pressing Confirm writes the toggles
 * back into that list and sends it with the Set request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.lcs;
using static RALVEREL.PopupController;

namespace RALVEREL
{
    public class LobbyClubMemberPermissionPopup : FullPopupMonoBehaviour
    {
        [Space]
        [SerializeField] Text _titleText;
        [SerializeField] Text _infoText;

        [Space]
        [SerializeField] GameObject _prefab;
        [SerializeField] Transform _itemParent;

        [Space]
        [SerializeField] Button _buttonConfirm;

        /// <summary>
        /// Row pool kept across responses. Rows are reused by index, and surplus rows are hidden
        /// rather than removed.
        /// </summary>
        List<LobbyClubMemberPermissionItem> _items = new List<LobbyClubMemberPermissionItem>();

        /// <summary>
        /// Entries from the last response. _datas[i] pairs with _items[i], and both AnyChanged and
        /// OnClickConfirm index the two lists together.
        /// </summary>
        List<P_Menu_Permission> _datas = new List<P_Menu_Permission>();

        int _clubNo = 0;
        long _memberUserNo = -1;
        string _memberRole;

        protected LobbyClubMemberPermissionPopup() : base(PopupType.ClubMemberPermission)
        {
        }

        protected override void Start()
        {
            base.Start();
            _buttonConfirm.onClick.AddListener(OnClickConfirm);
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            RectTransform rectTransform = transform.GetComponent<RectTransform>();
            if (rectTransform != null)
            {
                UIUtil.SetOffsets(rectTransform, 0, 0, 0, 0);
            }

            _clubNo = _vParam.GetInt("club_no");
            _memberUserNo = _vParam.GetLong("member_user_no");
            _memberRole = _vParam.GetString("member_role");
            _titleText.text = ModuleClub.GetString_PermissionTitle(_memberRole);
            _infoText.text = ModuleClub.GetString_PermissionInfo(_memberRole);

            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Detail_MenuPermission_Get_REQ(_clubNo, _memberUserNo);
            // This runs before the response arrives and uses whatever _datas holds. On the first
            // show that is an empty list, which keeps Confirm disabled.
            UpdateConfirmButton();

            return true;
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            if (pk is lcs_club.P_Club_Member_Detail_MenuPermission_Get_RES res_)
            {
                OnGetRes(res_);
                return;
            }
            if (pk is lcs_club.P_Club_Member_Detail_MenuPermission_Set_RES)
            {
                OnClickClose();
            }
        }

        void OnGetRes(lcs_club.P_Club_Member_Detail_MenuPermission_Get_RES res)
        {
            _datas = res.datas;

            // Every pooled row is hidden first so rows beyond the new count stay hidden. For
            // example, 5 rows from an earlier response and 3 new entries leave rows 3 and 4
            // inactive.
            foreach(var item in _items)
            {
                item.SetActive(false);
            }

            // The pool grows only up to the entry count. Each new row subscribes once here, so
            // reused rows are not subscribed again.
            while (_items.Count < _datas.Count)
            {
                Transform newTr = GameObject.Instantiate(_prefab).transform;
                newTr.SetParent(_itemParent);
                // The local transform is reset after parenting so the new row sits at the parent's
                // origin with unit scale and no rotation, whatever world transform it had when
                // instantiated.
                newTr.localPosition = Vector3.zero;
                newTr.localScale = Vector3.one;
                newTr.localRotation = Quaternion.Euler(Vector3.zero);

                LobbyClubMemberPermissionItem item = newTr.GetComponent<LobbyClubMemberPermissionItem>();
                item.OnValueChanged.AddListener(OnToggleValueChanged);
                _items.Add(item);
            }

            for (int i = 0, count = _datas.Count; i < count; i++)
            {
                _items[i].SetActive(true);
                // Each entry's menu_name is used as a localization key for the row label.
                _items[i].Initialize(i, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(_datas[i].menu_name), _datas[i].disable);
            }

            UpdateConfirmButton();
        }

        void OnToggleValueChanged(bool isSelect)
        {
            UpdateConfirmButton();
        }

        void UpdateConfirmButton()
        {
            // With no entries there is nothing to save, so Confirm stays off.
            if (_datas == null || _datas.Count == 0)
            {
                _buttonConfirm.interactable = false;
                return;
            }

            _buttonConfirm.interactable = AnyChanged();
        }

        bool AnyChanged()
        {
            for (int i = 0, count = _datas.Count; i < count; i++)
            {
                // A toggle flipped twice returns to its received value and no longer counts as a
                // change.
                if(_datas[i].disable != _items[i].IsDisabled())
                {
                    return true;
                }
            }

            return false;
        }

        void OnClickConfirm()
        {
            for (int i = 0, count = _datas.Count; i < count; i++)
            {
                // Writing the toggles into _datas makes them the new baseline, so the
                // UpdateConfirmButton call below turns Confirm off until another toggle changes.
                _datas[i].disable = _items[i].IsDisabled();
            }

            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Detail_MenuPermission_Set_REQ(_clubNo, _memberUserNo, _datas);
            UpdateConfirmButton();
        }
    }
}
