/*
 * Supplies UI colors and gradients read from a ColorTableObject asset in Resources, and exposes
 * shared instances through the static Theme class. The asset is loaded on first use and kept in a
 * field. Most getters search one of the asset's lists by type. When the lookup throws, they return
 * a fixed entry of the same list instead.
 */
using System.Linq;
using UnityEngine;

namespace RALVEREL
{
	public class ScriptableObjectColor
	{
		private const string TablePath = "ScriptableObject/ColorTable";
		private ColorTableObject _table;
		/// <summary>
		/// Loads the asset on demand. Resources.Load yields null when no asset exists at TablePath.
		/// </summary>
		private ColorTableObject Table
		{
			get
			{
				// 캐싱해 뒀던 데이터를 리턴한다.
				if (Util.UnityObjectExtensions.IsAssigned(_table))
					return _table;

				// 다음 번에 호출됐을 때 에셋을 새로 불러오는 것을 방지하기 위해 이 데이터를 캐시에 저장해둔다.
				_table = Resources.Load<ColorTableObject>(TablePath);
				return _table;
			}
		}
				
		/// <summary>
		/// Tournament codes resolve by tour type before game, so every SNG code shares the HO_SNG
		/// gradient and every MTT code shares the HO_MTT one. Ring codes resolve by game, and the
		/// hi-lo Omaha games reuse their plain counterparts; for example, Omaha5HL takes the
		/// OM5_RING entry.
		/// </summary>
		public MPUIKIT.GradientEffect GetGameLabel(_e_si_no siNo)
		{
			try
			{
				var tourType = ModuleGameType.ToTourType(siNo);
				switch (tourType)
				{
					case _e_tour_type.sng_game:
						return Table._gameLabels.First(x => x._type == _e_si_no.HO_SNG)._gradient;
					case _e_tour_type.mtt_game:
						return Table._gameLabels.First(x => x._type == _e_si_no.HO_MTT)._gradient;
				}
				
				var game = ModuleGameType.ToGame(siNo);
				switch (game)
				{
					case _e_game.Holdem:
						return Table._gameLabels.First(x => x._type == _e_si_no.HO_RING)._gradient;
					case _e_game.Omaha4:
						return Table._gameLabels.First(x => x._type == _e_si_no.OM4_RING)._gradient;
					case _e_game.Omaha5:
						return Table._gameLabels.First(x => x._type == _e_si_no.OM5_RING)._gradient;
					case _e_game.Omaha6:
						return Table._gameLabels.First(x => x._type == _e_si_no.OM6_RING)._gradient;
					case _e_game.SixPlusHo:
						return Table._gameLabels.First(x => x._type == _e_si_no.SHO_RING)._gradient;
						
					case _e_game.Omaha4HL:
						return Table._gameLabels.First(x => x._type == _e_si_no.OM4_RING)._gradient;
					case _e_game.Omaha5HL:
						return Table._gameLabels.First(x => x._type == _e_si_no.OM5_RING)._gradient;
					case _e_game.Omaha6HL:
						return Table._gameLabels.First(x => x._type == _e_si_no.OM6_RING)._gradient;
				}

				// A game not matched above, such as none, falls back to the first label.
				return Table._gameLabels[0]._gradient;
			}
			catch
			{
				return Table._gameLabels[0]._gradient;
			}
		}
		
		public MPUIKIT.GradientEffect GetGameState(_e_game_state type)
		{
			try
			{
				return Table._gameStates.First(x => x._type == type)._gradient;
			}
			catch
			{
				// The entry at index 2 is the fallback state gradient, so this path needs at least
				// three entries in the list.
				return Table._gameStates[2]._gradient;
			}
		}

		public MPUIKIT.GradientEffect GetEtcState(ColorTableObject.GradientColor type)
		{
			try
			{
				return Table._etcStates.First(x => x._type == type)._gradient;
			}
			catch
			{
				return Table._etcStates[0]._gradient;
			}
		}

		public Color GetColor(ColorTableObject.ColorType type)
		{
			try
			{
				return Table._etcColor.First(x => x._type == type)._color;
			}
			catch
			{
				return Table._etcColor[0]._color;
			}
		}

		/// <summary>
		/// An index out of range throws and is caught here, which returns the first tag color
		/// instead.
		/// </summary>
		public Color GetLabelTag(int idx)
		{
			try
			{
				return Table._labelTags[idx]._tag;
			}
			catch
			{
				return Table._labelTags[0]._tag;
			}
		}
		
		public Color GetLabelTagLine(int idx)
		{
			try
			{
				return Table._labelTags[idx]._line;
			}
			catch
			{
				return Table._labelTags[0]._line;
			}
		}

		/// <summary>
		/// These properties read the asset's fields directly, with no fallback.
		/// </summary>
		public Color ChipWin { get { return Table.win; } }
		public Color ChipLoss { get { return Table.loss; } }
		public Color HandHistoryPlus {  get { return Table.handHistoryPlus; } }
		public Color HandHistoryMinus { get { return Table.handHistoryMinus; } }
		public Color HandHistoryDraw { get { return Table.handHistoryDraw; } }

		/// <summary>
		/// ToHtmlStringRGB gives six hex digits, without a leading '#' or an alpha part.
		/// </summary>
		public string GetHexWin()
		{
			return ColorUtility.ToHtmlStringRGB(Table.win);
		}
		
		public string GetHexLoss()
		{
			return ColorUtility.ToHtmlStringRGB(Table.loss);
		}

		public string GetHexCurrency()
		{
			return ColorUtility.ToHtmlStringRGB(Table.currency);
		}
	}
	
	/// <summary>
	/// The static constructor fills the shared instances once, before the first use of any Theme
	/// member.
	/// </summary>
	public static class Theme
	{
		public static ColorSetting Color;
		public static CsvColor CsvColor;
		public static ScriptableObjectColor SOColor;
		
		static Theme()
		{
			Color	= new ColorSetting();
			CsvColor = new CsvColor();
			SOColor = new ScriptableObjectColor();
			Color	= new ColorSetting();
			CsvColor = new CsvColor();
			SOColor = new ScriptableObjectColor();
		}
	}

}
