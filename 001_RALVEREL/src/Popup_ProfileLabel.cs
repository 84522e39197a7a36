/*
 * Lets the player choose and rename profile labels in the in-game profile edit popup. When shown,
 * ProfileLabelPopup fills each ProfileEditLabelItem row from the popup parameters and the stored
 * profile labels. On confirm it reads every row back and sends socket requests only for what
 * changed: the label texts, the selected index, or both.
 */
using System.Collections.Generic;
using UnityEngine;

using static RALVEREL.lcs;
using RALVEREL;
using UnityEngine.UI;
using MPUIKIT;

namespace RALVEREL
{
    public class ProfileEditLabelItem : MonoBehaviour
    {
        [SerializeField] private Toggle _toggle;
        [SerializeField] private InputField _inputField;
        [SerializeField] private MPImage[] _colorImages;
        [SerializeField] private MPImage _growImage;

        public void Init(bool isOn, string label, Color labelColor, Color lineColor)
        {
            _toggle.isOn = isOn;
            _inputField.text = label;

            foreach (var image in _colorImages)
            {
                image.color = labelColor;
                image.OutlineColor = lineColor;
            }

            // Color is a struct copy, so this lowered alpha reaches only the glow image; the
            // colour images above already kept the alpha that was passed in.
            labelColor.a = 0.2980392f;
            _growImage.color = labelColor;
        }

        public bool GetLabel(out string label)
        {
            label = _inputField.text;
            return _toggle.isOn;
        }
    }

    public class ProfileLabelPopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeField] private ProfileEditLabelItem[] _labelItems;

        private long _gcKey;
        private int _selectedIdx;
        private long _userNo;

        public ProfileLabelPopup() : base(PopupController.PopupType.InGameProfileEditLabel)
        {
        }

        /// <summary>
        /// PopupController.GetPopupCnt(gc_key) counts open popups by this value, which ShowPopup
        /// reads from the parameters.
        /// </summary>
        public override long onGetGCKey()
        {
            return _gcKey;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            _gcKey = _vParam.GetLong("gc_key");
            _userNo = _vParam.GetLong("user_no");
            _selectedIdx = _vParam.GetInt("label_idx");

            for(byte i=0; i<_labelItems.Length; ++i)
            {
                // Row 0 is the no-label choice with empty text; row i shows stored label i-1, so
                // row 3 shows label 2.
                string label = i == 0 ? string.Empty : FSMonoSingleton<DataManager>.Instance.get_profile_label(i-1);
                _labelItems[i].Init(_selectedIdx == i, label, Theme.SOColor.GetLabelTag(i), Theme.SOColor.GetLabelTagLine(i));
            }

            return true;
        }

        protected override void OnClickConfirm()
        {
            base.OnClickConfirm();

            byte selectedIdx = 0;
            bool isEdit = false;
            List<P_Profile_Label> labels = new List<P_Profile_Label>();

            for(byte i=0; i<_labelItems.Length; ++i)
            {
                // The last row whose toggle is on wins; if none is on, row 0 stays selected.
                if (_labelItems[i].GetLabel(out string label))
                    selectedIdx = i;

                if (i == 0) continue;

                if (!label.Equals(FSMonoSingleton<DataManager>.Instance.get_profile_label(i-1)))
                    isEdit = true;

                labels.Add(new P_Profile_Label { label_num = (byte)(i - 1), label_name = label });
            }

            // The full list of rows 1 and up is sent, but only when at least one text differs from
            // its stored label.
            if(isEdit)
                LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_Save_Labels_REQ(_gcKey, labels);

            if (selectedIdx != _selectedIdx)
                LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_Game_Player_Label_Edit_REQ(_gcKey, _userNo, selectedIdx);
        }
    }
}
