using System;

namespace RALVEREL
{
    /// <summary>A width and a height, set in the inspector (minimum size and margin of SynchroTarget).</summary>
    [Serializable]
    public struct RectSize
    {
        public float width;
        public float height;
    }
}
