/*
 * Turns a TableInfo's rule flags into localized text lines and shows them in a pool of
 * RingInformationItem rows. SetDisp(TableInfo) activates the panel and clears the rows, then
 * builds entries through CreateInfoRing for ring games only. The generic SetDisp sorts the entries
 * by their order key, grows the pool by cloning _origin under _parent, and fills the first rows.
 * Surplus rows stay cleared, and the pool never shrinks.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace RALVEREL
{
	public class RingInformationPanel : UIMonoBehaviour
	{
		[SerializeField]
		private GameObject _origin;
		[SerializeField]
		private Transform _parent;

		private List<RingInformationItem> _texts		= new List<RingInformationItem>();

		/// <summary>
		/// 順番について
		/// </summary>
		private enum InfoOrderRing
		{
			/// <summary>
			/// The values are sort keys that set the display order of the lines.
			/// </summary>
			TableName			= 0,
			Blind				= 1,
			RIT					= 2,
			AII					= 3,
			Restriction			= 4,
			VPIP				= 5,
			DoubleBoard			= 6,
			BombPotType			= 7,
			BombPotCondition	= 8,
		}

		private struct InfoData<T> where T : System.IComparable
		{
			/// <summary>
			/// Sort key of the line, compared through IComparable.
			/// </summary>
			public T OrderType;
			public string Content;
			/// <summary>
			/// Passed to the row with its text; every entry built here passes false.
			/// </summary>
			public bool DoEllipsis;

			public InfoData(T orderType, string content, bool doEllipsis)
			{
				OrderType		= orderType;
				Content			= content;
				DoEllipsis		= doEllipsis;
			}
		}

		/// <summary>
		/// 情報を全クリア
		/// </summary>
		private void Clear()
		{
			// Clears every pooled row, used or not.
			foreach (var t in _texts)
			{
				t.Clear();
			}
		}

		public void SetDisp(TableInfo tableInfo)
		{
			SetActive(true);
			// Rows are cleared before the game-type check, so a non-ring table leaves the panel
			// active but empty.
			Clear();

			if (ModuleGameType.IsRing(tableInfo.GetSINo()))
			{
				SetDisp(CreateInfoRing(tableInfo));
			}
		}

		/// <summary>
		/// Data型ごとにそもそも作りを分けられそうなので、それぞれの型に対して作りやすいように型作りました
		/// </summary>
		private void SetDisp<T>(List<InfoData<T>> datas) where T : System.IComparable
		{
			// An empty list returns early; the rows were already cleared by the caller.
			if (datas == null || datas.Count == 0) return;

			// Each order key appears at most once in CreateInfoRing's output, so the sorted order
			// is fixed.
			datas.Sort((a, b) => a.OrderType.CompareTo(b.OrderType));

			var dataCount = datas.Count;

			// Example: with 3 pooled rows and 5 entries, 2 rows are instantiated; with 6 rows and
			// 5 entries, none are.
			while (_texts.Count < dataCount)
			{
				var obj = Instantiate(_origin, Vector3.one, Quaternion.identity, _parent).transform;
				// The scale is reset to one after parenting, which keeps each new row at unit
				// local scale.
				obj.localScale = Vector3.one;

				_texts.Add(obj.GetComponent<RingInformationItem>());
			}

			// Clears again so rows created above also start empty.
			Clear();

			for (int i = 0; i < dataCount; i++)
			{
				_texts[i].SetDisp(datas[i].Content, datas[i].DoEllipsis);
			}
		}

		/// <summary>
		/// リング情報作成
		/// </summary>
		private List<InfoData<InfoOrderRing>> CreateInfoRing(TableInfo tableInfo)
		{
			var infos = new List<InfoData<InfoOrderRing>>();

			// Without club data the list stays empty and no lines are shown.
			if (tableInfo._club_data_info == null) return infos;

			// When both flags are set, one combined line takes the RIT slot and no separate AII
			// line is added.
			if (tableInfo._club_data_info.rit_yn && tableInfo._club_data_info.aii_yn)
			{
				infos.Add(new InfoData<InfoOrderRing>(InfoOrderRing.RIT, $"{Localization.LocalizationService.Instance.GetTextByKey("label_table_info_rit")} / {Localization.LocalizationService.Instance.GetTextByKey("label_table_info_insurance")}", false));
			}
			else if (tableInfo._club_data_info.rit_yn)
			{
				infos.Add(new InfoData<InfoOrderRing>(InfoOrderRing.RIT, Localization.LocalizationService.Instance.GetTextByKey("label_table_info_rit"), false));
			}
			else if (tableInfo._club_data_info.aii_yn)
			{
				infos.Add(new InfoData<InfoOrderRing>(InfoOrderRing.AII, Localization.LocalizationService.Instance.GetTextByKey("label_table_info_insurance"), false));
			}

			var gpsAndIp = string.Empty;
			// The two restriction flags pick one label, which is inserted into the localized
			// template.
			if (tableInfo._club_data_info.restrict_gps && tableInfo._club_data_info.restrict_ip)
			{
				gpsAndIp = "GPS&IP";
			}
			else if (tableInfo._club_data_info.restrict_gps)
			{
				gpsAndIp = "GPS";
			}
			else if (tableInfo._club_data_info.restrict_ip)
			{
				gpsAndIp = "IP";
			}

			if (!string.IsNullOrWhiteSpace(gpsAndIp))
			{
				infos.Add(new InfoData<InfoOrderRing>(InfoOrderRing.Restriction, string.Format(Localization.LocalizationService.Instance.GetTextByKey("label_table_info_gpsip"), gpsAndIp), false));
			}

			var vpip = tableInfo.GetRestrictVpipBps();
			// A zero value adds no line.
			if (vpip != 0)
			{
				infos.Add(new InfoData<InfoOrderRing>(InfoOrderRing.VPIP, string.Format(Localization.LocalizationService.Instance.GetTextByKey("label_table_info_vpip"), GlobalFunction.DisplayPercent((ushort)vpip)), false));
			}

			if (tableInfo._club_data_info.double_board_yn)
			{
				infos.Add(new InfoData<InfoOrderRing>(InfoOrderRing.DoubleBoard, Localization.LocalizationService.Instance.GetTextByKey("label_db"), false));
			}

			// The normal type adds one line, using the hands or the minutes template depending on
			// bomb_pot_invoke_ty_hand; both templates receive the invoke value and the ante
			// multiple. The double_board type adds a type line and a condition line. Other types
			// add nothing.
			switch (tableInfo._club_data_info.bomb_pot_ty)
			{
				case _e_bomb_pot.normal:
					{
						if (tableInfo._club_data_info.bomb_pot_invoke_ty_hand)
						{
							infos.Add(new InfoData<InfoOrderRing>(InfoOrderRing.BombPotType, string.Format(Localization.LocalizationService.Instance.GetTextByKey("label_bp_table_hands"), tableInfo._club_data_info.bomb_pot_invoke_value, tableInfo._club_data_info.bomb_pot_ante_multiple_of_bb), false));
						}
						else
						{
							infos.Add(new InfoData<InfoOrderRing>(InfoOrderRing.BombPotType, string.Format(Localization.LocalizationService.Instance.GetTextByKey("label_bp_table_minutes"), tableInfo._club_data_info.bomb_pot_invoke_value, tableInfo._club_data_info.bomb_pot_ante_multiple_of_bb), false));
						}
					}
					break;

				case _e_bomb_pot.double_board:
					{
						if (tableInfo._club_data_info.bomb_pot_invoke_ty_hand)
						{
							infos.Add(new InfoData<InfoOrderRing>(InfoOrderRing.BombPotType, Localization.LocalizationService.Instance.GetTextByKey("label_bp_db"), false));
							infos.Add(new InfoData<InfoOrderRing>(InfoOrderRing.BombPotCondition, string.Format(Localization.LocalizationService.Instance.GetTextByKey("label_bp_db_table_hands"), tableInfo._club_data_info.bomb_pot_invoke_value, tableInfo._club_data_info.bomb_pot_ante_multiple_of_bb), false));
						}
						else
						{
							infos.Add(new InfoData<InfoOrderRing>(InfoOrderRing.BombPotType, Localization.LocalizationService.Instance.GetTextByKey("label_bp_db"), false));
							infos.Add(new InfoData<InfoOrderRing>(InfoOrderRing.BombPotCondition, string.Format(Localization.LocalizationService.Instance.GetTextByKey("label_bp_db_table_minutes"), tableInfo._club_data_info.bomb_pot_invoke_value, tableInfo._club_data_info.bomb_pot_ante_multiple_of_bb), false));
						}
					}
					break;
				default:
					break;
			}

			return infos;
		}
	}
}
