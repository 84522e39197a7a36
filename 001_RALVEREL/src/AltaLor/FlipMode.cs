/*
 * Flip directions, with a second enum naming diagonal corners; None is zero in both.
 */
namespace AltaLor
{
    public enum FlipMode
    {
        None = 0,	
        Normal   = 1,
        Right = 2,
        Left = 3,
        Top = 4,
        Bottom = 5
    }
    
    public enum FlipModeSub
    {
        None = 0,
        RightBottom = 1,
        LeftBottom = 2, 
        RightTop = 3,
        LeftTop = 4,
    }
}
