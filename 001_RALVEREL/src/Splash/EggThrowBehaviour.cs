/*
 * Egg throw that adds nothing to the base UI throw.
 */
namespace RALVEREL.Splash
{
	public class EggThrowBehaviour : UIThrowBehaviour
	{
	}
}
