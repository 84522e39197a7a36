/*
 * Shows one banner list item. SetDisp stores its index and data and writes the name to the text,
 * and the button prints the stored name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;

namespace Main_Banner
{
    [DisallowMultipleComponent]
    public sealed class MB_ListItemUI : MonoBehaviour
    {
        [SerializeField] private Button m_buttonUI;
        [SerializeField] private Text m_textUI;

        private MB_ListItemData m_data;

        public int Index { get; private set; }

        private void Awake()
        {
            m_buttonUI.onClick.AddListener(() =>
            {
                print(m_data.Name);
            });
        }

        public void SetDisp(int index, MB_ListItemData data_)
        {
            Index = index;
            m_data = data_;
            // With null data the index is still stored, but the text keeps its previous value.
            if (data_ == null)
            {
                return;
            }

            m_textUI.text = data_.Name;
        }
    }
}
