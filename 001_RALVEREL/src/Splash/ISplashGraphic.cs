/*
 * Lets a splash graphic be switched on and off through two parameterless calls.
 */
namespace RALVEREL.Splash
{
    public interface ISplashGraphic
    {
        void On();
        void Off();
    }
}
