namespace RALVEREL
{
    /// <summary>
    /// Model of a row whose size follows its content. A marked model has a size that is not known
    /// yet, so ResizableScroll measures its row again when it is next bound to a view; a new model
    /// starts marked, as it was never measured.
    /// </summary>
    public abstract class ResizableItemModel<T> : ItemModel<T>
    {
        public bool IsMarked { get; private set; } = true;

        public void Mark()
        {
            IsMarked = true;
        }

        public void Unmark()
        {
            IsMarked = false;
        }
    }
}
