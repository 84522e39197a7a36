using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	/// <summary>
	/// List row with a toggle that marks whether the member should be in the agent's downline.
	/// </summary>
	public class LobbyClubMemberDetailDownlineEditItem : LobbyClubMemberDetailDownlinePlayerItem
	{
		[SerializeField] private Toggle _selectToggle;

		private LobbyClubMemberDetailDownlineScroll.ModelData _data;
		// Use this for initialization
		void Start()
		{
			_selectToggle.onValueChanged.AddListener((isOn) =>
			{
				if (_data != null)
				{
					if (_data.onChangeSelect != null)
						_data.onChangeSelect(_data.member.user_no, isOn);
				}
			});
		}

		public override void SetDisp(LobbyClubMemberDetailDownlineScroll.ModelData model)
		{
			base.SetDisp(model);
			// The chip icon stays hidden, even for empty rows. An empty row drops the recycled
			// model before its toggle is cleared, so a tap on it selects no member.
			_clubMemberBasic.ChipIconObj.SetActive(false);
			_data = model;
			_selectToggle.isOn = model != null && model.isSelect;
		}
	}
}
