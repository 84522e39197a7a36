/*
 * One selectable row in a credit list: it shows a user's avatar, flag, grade, id and chip amount,
 * and stores the user number and chip amount the panel sums and filters on. ItemData is the plain
 * row data the popups build, and its Comparer lets CreditPopup drop duplicate rows before display.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using MPUIKIT;
using Util;

namespace RALVEREL.Credit
{
    public class CreditItem : MonoBehaviour
    {
        [SerializeField]
        UIAvatar _avatarUi;

        [SerializeField]
        Text _chipText;

        [SerializeField]
        Text _clubName;

        [SerializeField]
        CheckButtonEffectEx _selectToggle;

        public long Id { get; private set; }

        public long UserChip { get; private set; }

        /// <summary>
        /// A row without a toggle always counts as selected.
        /// </summary>
        public bool IsSelect => _selectToggle == null || _selectToggle.IsCheck();

        public void SetData(ItemData data, UnityAction selectAction)
        {
            Id = data._userNo;
            UserChip = data._userChip;

            // Falls back to the previous image when the main image is null, empty or whitespace.
            _avatarUi.SetAvatar(data._userName, string.IsNullOrWhiteSpace(data._userImg) ? data._userPrevImg : data._userImg, data._userMembership);
            _avatarUi.SetFlag(data._userCountry);
            _avatarUi.SetGrade(data._userRole);
            _avatarUi.SetId(data._userId);
            _chipText.text = GlobalFunction.DisplayCash(data._clubNo, data._userChip);

            // The toggle starts checked on every SetData. Any click, whether it checks or
            // unchecks, calls selectAction so the popup can recompute its limit and totals.
            if (_selectToggle.IsAssigned())
            {
                _selectToggle.SetCheck(true);
                _selectToggle._callback_click = (bool check) =>
                {
                    selectAction();
                };
            }

            // The club name label is written only when it exists and the data carries a non-blank
            // name; otherwise it keeps its earlier text.
            if (_clubName && !string.IsNullOrWhiteSpace(data._clubName))
                _clubName.text = data._clubName;
        }

        [System.Serializable]
        public class ItemData
        {
            public int _clubNo;
            public long _userNo;
            public long _userChip;
            public _e_user_membership _userMembership;
            public string _userName;
            public string _userId;
            public string _userImg;
            public string _userPrevImg;
            public string _userRole;
            public string _userCountry;
            public string _clubName;

            /// <summary>
            /// Two rows are equal when both user number and user id match. The hash XORs the same
            /// two fields, so equal rows always hash alike, and a null id hashes as 0.
            /// </summary>
            public class Comparer : IEqualityComparer<ItemData>
            {
                public bool Equals(ItemData x, ItemData y)
                {
                    if (ReferenceEquals(x, y))
                        return true;

                    if (x is null || y is null)
                        return false;

                    return x._userNo == y._userNo && x._userId == y._userId;
                }

                public int GetHashCode(ItemData product)
                {
                    if (product is null)
                        return 0;

                    var hashProductName = product._userId is null ? 0 : product._userId.GetHashCode();
                    var hashProductCode = product._userNo.GetHashCode();
                    return hashProductName ^ hashProductCode;
                }
            }
        }
    }
}
