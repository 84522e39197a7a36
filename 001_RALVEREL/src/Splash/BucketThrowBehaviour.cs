/*
 * UI throw for the bucket that also stops once its target turns invalid.
 */
namespace RALVEREL.Splash
{
	public class BucketThrowBehaviour : UIThrowBehaviour
	{
		protected override void _ManualFixedUpdate(float deltaTime)
		{
			base._ManualFixedUpdate(deltaTime);
			if (!_to.IsValid)
			{
				Stop();
			}
		}
	}
}
