// Stand-in for Nice Vibrations (Lofelt.NiceVibrations.HapticController): only the haptics switch; the player has no vibration motor.
namespace Lofelt.NiceVibrations
{
    public static class HapticController
    {
        public static bool hapticsEnabled { get; set; } = true;
    }
}
