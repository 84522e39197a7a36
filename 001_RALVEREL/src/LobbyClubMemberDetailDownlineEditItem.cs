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
			// The chip icon is hidden before the null check, so it stays hidden even for empty
			// rows.
			_clubMemberBasic.ChipIconObj.SetActive(false);
			if (model == null)
				return;

			_data = model;
			_selectToggle.isOn = _data.isSelect;
		}
	}
}
