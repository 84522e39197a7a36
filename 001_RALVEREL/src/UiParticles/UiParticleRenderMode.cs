using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UiParticles
{
	/// <summary>
	/// The values are implicit (Billboard 0, StreachedBillboard 1, Mesh 2). Unity stores enums as
	/// ints, so inserting a member shifts what saved values select.
	/// </summary>
	public enum UiParticleRenderMode
	{
		/// <summary>
		///  Particle GameObjects are transformed into a rectangular shape.
        /// 입자 게임 개체가 사각형 모양으로 변환됩니다.
		///  Trailing particle trajectories can not be rendered with this mode.
        /// 이 모드로는 트레일링 파티클 궤적을 렌더링할 수 없습니다.
		/// </summary>
		Billboard,
		/// <summary>
		///  Particle GameObjects are transformed into a billboard with a stretched form.
        /// 입자 게임 개체는 길쭉한 형태의 게시판으로 변환됩니다.
		/// </summary>
		StreachedBillboard,
		
		/// <summary>
		///  Particles are rendered to a mesh.
        /// 파티클이 메시로 렌더링됩니다.
		///  Particle GameObjects are created as UI particle items and then renderered to the mesh and removed again afterwards. 
        /// 입자 게임 개체는 UI 입자 항목으로 생성된 다음 메시로 렌더링되고 나중에 다시 제거됩니다.
		/// </summary>
		Mesh
	}
}
