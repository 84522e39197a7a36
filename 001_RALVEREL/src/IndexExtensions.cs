using System;
using System.Collections.Generic;

namespace RALVEREL
{
    /// <summary>Index look-ups on arrays and lists.</summary>
    public static class IndexExtensions
    {
        /// <summary>Index of the first element equal to <paramref name="value_"/>, or -1.</summary>
        public static int FirstIndexOf<T>(this IList<T> list_, T value_)
        {
            if (list_ == null) return -1;
            var cmp = EqualityComparer<T>.Default;
            for (int i = 0; i < list_.Count; i++)
                if (cmp.Equals(list_[i], value_)) return i;
            return -1;
        }

        /// <summary>Index of the first element that matches, or -1.</summary>
        public static int FirstIndexOf<T>(this IList<T> list_, Predicate<T> match_)
        {
            if (list_ == null || match_ == null) return -1;
            for (int i = 0; i < list_.Count; i++)
                if (match_(list_[i])) return i;
            return -1;
        }

        public static bool IsValidIndex<T>(this IList<T> list_, int index_)
        {
            return list_ != null && index_ >= 0 && index_ < list_.Count;
        }

        /// <summary>The index itself, or <paramref name="fallback_"/> when it is -1 (not found) or below.</summary>
        public static int ValidateIndex(this int index_, int fallback_)
        {
            return index_ < 0 ? fallback_ : index_;
        }
    }
}
