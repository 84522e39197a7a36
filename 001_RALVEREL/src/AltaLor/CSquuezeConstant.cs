/*
 * Movement and release directions as small int-backed enums, each with zero as its default.
 */
namespace AltaLor
{
    public enum MoveMode
    {
        None = 0,	
        Normal   = 1,
        TopDown = 2,
        LeftRight = 3
    }

    public enum ReleaseMode
    {
        Back = 0,	
        Forword   = 1
    }
    
}
