/*
 * Holds a name for one banner list item, set once in the constructor.
 */
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;

namespace Main_Banner
{
    public sealed class MB_ListItemData
    {
        private readonly string m_name;

        public string Name { get { return m_name;}}

        public MB_ListItemData(string name)
        {
            m_name = name;
        }
    }
}
