using System;

/// <summary>A closed range From..To of comparable values (the date picker's selection).</summary>
public struct Range<T> where T : IComparable<T>
{
    public T From { get; private set; }
    public T To { get; private set; }

    public Range(T from_, T to_)
    {
        From = from_;
        To = to_;
    }

    public void Set(T from_, T to_)
    {
        From = from_;
        To = to_;
    }

    /// <summary>The part both ranges share, or null when they do not overlap.</summary>
    public Range<T>? ToIntersection(Range<T> other_)
    {
        T from = From.CompareTo(other_.From) >= 0 ? From : other_.From;
        T to = To.CompareTo(other_.To) <= 0 ? To : other_.To;
        if (from.CompareTo(to) > 0) return null;
        return new Range<T>(from, to);
    }
}
