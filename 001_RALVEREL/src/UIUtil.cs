using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// RectTransform and Text layout helpers: offsets, sizes, positions, text that is cut with an
    /// ellipsis or makes its box grow, and scroll snapping.
    /// </summary>
    public static class UIUtil
    {
        const string DefaultEllipsis = "...";

        #region rect
        /// <summary>
        /// Sets the rect's offsets from its anchors as raw values: offsetMin = (left, bottom),
        /// offsetMax = (right, top). All zero makes a stretched rect fill its parent; a negative
        /// top moves the top edge down.
        /// </summary>
        public static void SetOffsets(this RectTransform rt_, float left_ = 0f, float top_ = 0f, float right_ = 0f, float bottom_ = 0f)
        {
            if (rt_ == null) return;
            rt_.offsetMin = new Vector2(left_, bottom_);
            rt_.offsetMax = new Vector2(right_, top_);
        }

        public static void SetSizeDeltaX(RectTransform rt_, float x_)
        {
            if (rt_ == null) return;
            rt_.sizeDelta = new Vector2(x_, rt_.sizeDelta.y);
        }

        public static void SetSizeDeltaY(this RectTransform rt_, float y_)
        {
            if (rt_ == null) return;
            rt_.sizeDelta = new Vector2(rt_.sizeDelta.x, y_);
        }

        /// <summary>Sets only the top offset, as a raw value like <see cref="SetOffsets"/>: offsetMax.y = top.</summary>
        public static void SetOffsetTop(this RectTransform rt_, float top_)
        {
            if (rt_ == null) return;
            rt_.offsetMax = new Vector2(rt_.offsetMax.x, top_);
        }

        /// <summary>Bakes the x scale into the width: the size becomes width * scale.x and scale.x becomes 1.</summary>
        public static void UpdateWidthConsumeScale(this RectTransform rt_)
        {
            if (rt_ == null) return;
            Vector3 scale = rt_.localScale;
            rt_.sizeDelta = new Vector2(rt_.sizeDelta.x * scale.x, rt_.sizeDelta.y);
            rt_.localScale = new Vector3(1f, scale.y, scale.z);
        }

        /// <summary>Bakes the y scale into the height: the size becomes height * scale.y and scale.y becomes 1.</summary>
        public static void UpdateHeightConsumeScale(this RectTransform rt_)
        {
            if (rt_ == null) return;
            Vector3 scale = rt_.localScale;
            rt_.sizeDelta = new Vector2(rt_.sizeDelta.x, rt_.sizeDelta.y * scale.y);
            rt_.localScale = new Vector3(scale.x, 1f, scale.z);
        }

        public static void SetAnchoredPosX(RectTransform rt_, float x_)
        {
            if (rt_ == null) return;
            rt_.anchoredPosition = new Vector2(x_, rt_.anchoredPosition.y);
        }

        public static void SetAnchoredPosY(RectTransform rt_, float y_)
        {
            if (rt_ == null) return;
            rt_.anchoredPosition = new Vector2(rt_.anchoredPosition.x, y_);
        }

        /// <summary>Hierarchy path of a transform, e.g. "Canvas/Popup/Button".</summary>
        public static string GetScenePath(Transform tr_)
        {
            if (tr_ == null) return string.Empty;
            var sb = new StringBuilder(tr_.name);
            for (var p = tr_.parent; p != null; p = p.parent)
                sb.Insert(0, p.name + "/");
            return sb.ToString();
        }

        /// <summary>
        /// Lets the last active child of the layout take the spare space and the others keep
        /// their own size.
        /// </summary>
        public static void ExpandLastItem(HorizontalOrVerticalLayoutGroup layout_)
        {
            if (layout_ == null) return;
            bool horizontal = layout_ is HorizontalLayoutGroup;
            Transform last = null;
            for (int i = 0; i < layout_.transform.childCount; i++)
            {
                var child = layout_.transform.GetChild(i);
                if (!child.gameObject.activeSelf) continue;
                last = child;
                SetFlexible(child, horizontal, 0f);
            }
            if (last != null)
                SetFlexible(last, horizontal, 1f);
            var rt = layout_.transform as RectTransform;
            if (rt != null)
                LayoutRebuilder.ForceRebuildLayoutImmediate(rt);
        }

        static void SetFlexible(Transform tr_, bool horizontal_, float value_)
        {
            var le = tr_.GetComponent<LayoutElement>();
            if (le == null)
            {
                if (value_ == 0f) return;
                le = tr_.gameObject.AddComponent<LayoutElement>();
            }
            if (horizontal_) le.flexibleWidth = value_;
            else le.flexibleHeight = value_;
        }

        /// <summary>Scrolls a vertical list so row <paramref name="idx_"/> of <paramref name="count_"/> is at the top, as far as the list allows.</summary>
        public static void Snap(ScrollRect scroll_, int idx_, int count_)
        {
            if (scroll_ == null) return;
            if (count_ <= 1 || idx_ <= 0)
            {
                scroll_.verticalNormalizedPosition = 1f;
                return;
            }
            scroll_.verticalNormalizedPosition = Mathf.Clamp01(1f - (float)idx_ / (count_ - 1));
        }

        /// <summary>
        /// Scrolls a list of <paramref name="count_"/> equal rows along <paramref name="axis_"/>
        /// (0 horizontal, 1 vertical) so row <paramref name="idx_"/> sits at <paramref name="pivot_"/>
        /// of the viewport (0 start, 0.5 middle, 1 end), as far as the list allows.
        /// </summary>
        public static void Snap(this ScrollRect scroll_, int idx_, int count_, int axis_, float pivot_)
        {
            if (scroll_ == null || scroll_.content == null) return;
            if (count_ <= 0 || idx_ < 0) idx_ = 0;
            var viewport = scroll_.viewport != null ? scroll_.viewport : scroll_.transform as RectTransform;
            float contentSize = axis_ == 0 ? scroll_.content.rect.width : scroll_.content.rect.height;
            float viewSize = viewport == null ? 0f : (axis_ == 0 ? viewport.rect.width : viewport.rect.height);
            float range = contentSize - viewSize;
            float pos = 0f;
            if (range > 0f && count_ > 0)
            {
                float itemCenter = (idx_ + 0.5f) * contentSize / count_;
                pos = Mathf.Clamp01((itemCenter - pivot_ * viewSize) / range);
            }
            if (axis_ == 0) scroll_.horizontalNormalizedPosition = pos;
            else scroll_.verticalNormalizedPosition = 1f - pos;
        }
        #endregion

        #region text measure
        static float PreferredWidth(Text text_, string str_)
        {
            string old = text_.text;
            text_.text = str_;
            float w = text_.preferredWidth;
            text_.text = old;
            return w;
        }

        static float PreferredHeight(Text text_, string str_)
        {
            string old = text_.text;
            text_.text = str_;
            float h = text_.preferredHeight;
            text_.text = old;
            return h;
        }

        /// <summary>True when the text needs more room than <paramref name="size_"/>.</summary>
        public static bool IsOverSized(Text text_, Vector2 size_)
        {
            if (text_ == null) return false;
            return text_.preferredWidth > size_.x || text_.preferredHeight > size_.y;
        }

        /// <summary>
        /// The longest start of <paramref name="str_"/> that, with the ellipsis, fits the text's
        /// width on one line; the whole text when it fits.
        /// </summary>
        public static string GetTextWithEllipsis_NoBestFit_SingleLine(this Text text_, string str_, string ellipsis_ = DefaultEllipsis)
        {
            if (text_ == null || string.IsNullOrEmpty(str_)) return str_ ?? string.Empty;
            float width = text_.rectTransform.rect.width;
            if (width <= 0f || PreferredWidth(text_, str_) <= width) return str_;
            int lo = 0, hi = str_.Length;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (PreferredWidth(text_, str_.Substring(0, mid) + ellipsis_) <= width) lo = mid;
                else hi = mid - 1;
            }
            return str_.Substring(0, lo).TrimEnd() + ellipsis_;
        }

        /// <summary>
        /// As the single-line form, but fits the text's whole box (width and height) so a
        /// wrapping text may use several lines before it is cut.
        /// </summary>
        public static string GetTextWithEllipsis_NoBestFit(Text text_, string str_, string ellipsis_ = DefaultEllipsis)
        {
            if (text_ == null || string.IsNullOrEmpty(str_)) return str_ ?? string.Empty;
            if (text_.horizontalOverflow == HorizontalWrapMode.Overflow || text_.verticalOverflow == VerticalWrapMode.Overflow)
                return GetTextWithEllipsis_NoBestFit_SingleLine(text_, str_, ellipsis_);
            Rect rect = text_.rectTransform.rect;
            if (rect.width <= 0f || rect.height <= 0f) return str_;
            if (PreferredHeight(text_, str_) <= rect.height) return str_;
            int lo = 0, hi = str_.Length;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (PreferredHeight(text_, str_.Substring(0, mid) + ellipsis_) <= rect.height) lo = mid;
                else hi = mid - 1;
            }
            return str_.Substring(0, lo).TrimEnd() + ellipsis_;
        }

        /// <summary>Sets the text, cut with an ellipsis when it does not fit on one line.</summary>
        public static void SetTextWithEllipsis(this Text text_, string str_, string ellipsis_ = DefaultEllipsis)
        {
            if (text_ == null) return;
            text_.text = GetTextWithEllipsis_NoBestFit_SingleLine(text_, str_, ellipsis_);
        }

        /// <summary>Turns best fit off, then sets the text cut to its box.</summary>
        public static void SetTextWithEllipsis_NoBestFit(Text text_, string str_, string ellipsis_ = DefaultEllipsis)
        {
            if (text_ == null) return;
            text_.resizeTextForBestFit = false;
            text_.text = GetTextWithEllipsis_NoBestFit(text_, str_, ellipsis_);
        }
        #endregion

        #region text resize
        /// <summary>
        /// Sets the text and sizes its parent to the text's width plus <paramref name="spare_width_"/>,
        /// kept between the minimum and the maximum (a maximum of 0 means none).
        /// </summary>
        public static void ResizeWidthTextParent(Transform parent_, Text text_, string str_, float max_width_ = 0f, float min_width_ = 0f, float spare_width_ = 0f)
        {
            if (text_ == null) return;
            text_.text = str_;
            var rt = parent_ as RectTransform;
            if (rt == null) return;
            float w = text_.preferredWidth + spare_width_;
            if (w < min_width_) w = min_width_;
            if (max_width_ > 0f && w > max_width_)
            {
                w = max_width_;
                text_.text = GetTextWithEllipsis_NoBestFit_SingleLine(text_, str_);
            }
            SetSizeDeltaX(rt, w);
        }

        /// <summary>Sizes a text's background to the text plus spare room, never below the minimum size.</summary>
        public static void ResizeTextBackground(GameObject bg_, Text text_, float min_width_, float min_height_, float spare_width_ = 0f, float spare_height_ = 0f)
        {
            if (bg_ == null || text_ == null) return;
            var rt = bg_.GetComponent<RectTransform>();
            if (rt == null) return;
            float w = Mathf.Max(min_width_, text_.preferredWidth + spare_width_);
            float h = Mathf.Max(min_height_, text_.preferredHeight + spare_height_);
            rt.sizeDelta = new Vector2(w, h);
        }

        /// <summary>Sets the text and widens its own rect to the text, up to <paramref name="max_width_"/> (0: no limit).</summary>
        public static void TextResizeWidth(Text text_, string str_, float max_width_ = 0f)
        {
            if (text_ == null) return;
            text_.text = str_;
            float w = text_.preferredWidth;
            if (max_width_ > 0f && w > max_width_)
            {
                w = max_width_;
                text_.text = GetTextWithEllipsis_NoBestFit_SingleLine(text_, str_);
            }
            SetSizeDeltaX(text_.rectTransform, w);
        }

        /// <summary>Sets the text and makes the item as tall as the text plus spare room, at least <paramref name="min_height_"/>.</summary>
        public static void TextResizeHeight(GameObject item_, Text text_, string str_, float spare_height_ = 0f, float min_height_ = 0f)
        {
            if (text_ == null) return;
            text_.text = str_;
            float h = Mathf.Max(min_height_, text_.preferredHeight + spare_height_);
            SetSizeDeltaY(text_.rectTransform, text_.preferredHeight);
            if (item_ != null)
                SetSizeDeltaY(item_.GetComponent<RectTransform>(), h);
        }

        /// <summary>A text longer than <paramref name="max_length_"/> characters wraps and its rect takes the text's height; a shorter one stays on one line.</summary>
        public static void ResizeTextByStringLength(Text text_, int max_length_)
        {
            if (text_ == null) return;
            string str = text_.text ?? string.Empty;
            bool longText = str.Length > max_length_;
            text_.horizontalOverflow = longText ? HorizontalWrapMode.Wrap : HorizontalWrapMode.Overflow;
            if (longText)
                SetSizeDeltaY(text_.rectTransform, text_.preferredHeight);
        }

        /// <summary>
        /// Sets the text and sizes its rect to it between <paramref name="min_width_"/> and
        /// <paramref name="max_width_"/> (0 means no bound); past the maximum it is cut.
        /// </summary>
        public static void ResizeTextByStringLengthN(Text text_, string str_, float max_width_, float min_width_)
        {
            if (text_ == null) return;
            text_.text = str_;
            float w = text_.preferredWidth;
            if (max_width_ > 0f && w > max_width_)
            {
                w = max_width_;
                text_.text = GetTextWithEllipsis_NoBestFit_SingleLine(text_, str_);
            }
            if (min_width_ > 0f && w < min_width_) w = min_width_;
            if (max_width_ > 0f || min_width_ > 0f)
                SetSizeDeltaX(text_.rectTransform, w);
        }
        #endregion
    }
}
