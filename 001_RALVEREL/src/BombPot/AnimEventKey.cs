/*
 * Holds string constants whose values equal their own names through nameof, so Hide is "Hide".
 */
namespace RALVEREL.BombPot
{
    public static class AnimEventKey
    {
        public const string Hide = nameof(Hide);
        public const string Explode = nameof(Explode);
        public const string Fuse = nameof(Fuse);
        public const string Enter = nameof(Enter);
    }
}
