/*
 * Wraps one hex color string looked up at construction from the key made by formatting brand into
 * format, for example brand demo with {0}_live_event_amount gives demo_live_event_amount. It reads
 * through Theme.CsvColor, so the value is fixed when the object is built. The conversion and
 * accessors fall back when nothing was loaded.
 */
using UnityEngine;

namespace RALVEREL
{
    public class CsvColorData
    {
        private string _colorString;

        public bool Loaded => !string.IsNullOrWhiteSpace(_colorString);

        public CsvColorData(string brand, string format)
        {
            _colorString = string.Empty;
            // A null or blank brand skips the lookup and leaves the value unloaded.
            if (string.IsNullOrWhiteSpace(brand))
            {
                return;
            }

            if (Theme.CsvColor.TryGet(string.Format(format, brand), out var value))
            {
                _colorString = value;
            }
        }
        
        /// <summary>
        /// 텍스트가 있다면 해당 Color라고 변환하고, 없다면 검은색을 반환합니다. 
        /// </summary>
        public static implicit operator Color(CsvColorData csvColorData)
        {
            //투명한 것을 가져가면 연출이 깨집니다. 운영에서 값을 넣어주지 않은 상황에 사용되기 때문에 검은색으로 돌려줍니다.
            return GlobalFunction.GetColor(csvColorData._colorString, "#000000FF");
        }

        /// <summary>
        /// Returns the given color when nothing was loaded; otherwise it applies the implicit
        /// conversion.
        /// </summary>
        public Color GetOrDefault(Color defaultColor)
        {
            return !Loaded ? defaultColor : this;
        }

        public Color GetOrDefault(string defaultColor)
        {
            return !Loaded ? GlobalFunction.GetColor(defaultColor, "#000000FF") : this;
        }

        /// <summary>
        /// Reports Color.clear with false when unloaded, instead of the opaque black the implicit
        /// conversion gives.
        /// </summary>
        public bool TryGet(out Color color)
        {
            if (!Loaded)
            {
                color = Color.clear;
                return false;
            }

            color = this;
            return true;
        }
    }
}
