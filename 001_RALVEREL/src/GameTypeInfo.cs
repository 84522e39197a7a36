/*
 * Maps each _e_si_no code to an immutable record of game, category, club filter type, tournament
 * type and hi-lo flag. Factory holds the single switch that decides those values, and any code it
 * does not list yields a record marked as not in version. Table is the entry point: it caches
 * records in a dictionary, filling it lazily through its indexer or ahead of time through Preload.
 * Both paths call the same factory.
 */
using System;
using System.Collections.Generic;

namespace RALVEREL
{
	/// <summary>
	/// Describes one _e_si_no code. The constructor is private, so instances come only from
	/// CreateInstance and CreateInvalidInstance, which Factory calls.
	/// </summary>
	public class GameTypeInfo
	{
		public readonly bool IsInVersion;	// 현재 버전에서 사용 가능한지
		/// <summary>
		/// Holds the code this record was built for. The invalid instance stores none here rather
		/// than the code that was requested.
		/// </summary>
		public readonly _e_si_no SiNo;
		public readonly _e_game Game;
		public readonly _e_tour_type TourType;
		public readonly _e_game_category Category;
		public readonly _e_filter_club_gametype FilterType;
		/// <summary>
		/// True only for the Omaha4HL, Omaha5HL and Omaha6HL entries, in ring, MTT and SNG form
		/// alike.
		/// </summary>
		public readonly bool IsHiLo;

		private GameTypeInfo(bool isInVersion, _e_si_no siNo, _e_game game, _e_game_category category, _e_filter_club_gametype filterType, _e_tour_type tourType, bool isHiLo)
		{
			IsInVersion = isInVersion;
			SiNo = siNo;
			Game = game;
			Category = category;
			TourType = tourType;
			IsHiLo = isHiLo;
			FilterType = filterType;
		}

		/// <summary>
		/// Fallback for codes the factory does not list. IsInVersion is false and every other field
		/// is none or false, so callers can test IsInVersion before relying on the rest.
		/// </summary>
		private static GameTypeInfo CreateInvalidInstance()
		{
			return new GameTypeInfo(
					isInVersion: false,
					siNo: _e_si_no.none,
					game: _e_game.none,
					category: _e_game_category.none,
					filterType: _e_filter_club_gametype.none,
					tourType: _e_tour_type.none,
					isHiLo: false);
		}

		/// <summary>
		/// Every record made here has IsInVersion set to true.
		/// </summary>
		private static GameTypeInfo CreateInstance(_e_si_no siNo, _e_game game, _e_game_category category, _e_filter_club_gametype filterType, _e_tour_type tourType, bool isHiLo)
		{
			return new GameTypeInfo(
					isInVersion: true,
					siNo: siNo,
					game: game,
					category: category,
					filterType: filterType,
					tourType: tourType,
					isHiLo: isHiLo);
		}

		/// <summary>
		/// 게임들에 의해 공유되는 테이블을 구성하기 위해 사용하는 객체
		/// </summary>
		private class Factory
		{
			/// <summary>
			/// Ring codes carry a per-game filter type such as plo5_hl. Tournament codes share mtt
			/// or sng as their filter type and set the matching tour type. For example, OM4HL_MTT
			/// gives Omaha4HL, omaha, mtt, mtt_game and hi-lo true.
			/// </summary>
			public GameTypeInfo Create(_e_si_no siNo)
			{
				switch (siNo)
				{
					// The generic RING, TOUR_MTT and TOUR_SNG codes have no game or category, and
					// of the three only TOUR_MTT gets a filter type.
					case _e_si_no.RING:
						return CreateInstance(siNo, _e_game.none, _e_game_category.none, _e_filter_club_gametype.none, _e_tour_type.none, false);
					case _e_si_no.HO_RING:
						return CreateInstance(siNo, _e_game.Holdem, _e_game_category.holdem, _e_filter_club_gametype.nlh, _e_tour_type.none, false);
					case _e_si_no.OM4_RING:
						return CreateInstance(siNo, _e_game.Omaha4, _e_game_category.omaha, _e_filter_club_gametype.plo4, _e_tour_type.none, false);
					case _e_si_no.OM5_RING:
						return CreateInstance(siNo, _e_game.Omaha5, _e_game_category.omaha, _e_filter_club_gametype.plo5, _e_tour_type.none, false);
					case _e_si_no.SHO_RING:
						return CreateInstance(siNo, _e_game.SixPlusHo, _e_game_category.sixPlusHo, _e_filter_club_gametype.sho, _e_tour_type.none, false);
					case _e_si_no.OM6_RING:
						return CreateInstance(siNo, _e_game.Omaha6, _e_game_category.omaha, _e_filter_club_gametype.plo6, _e_tour_type.none, false);
					case _e_si_no.OM4HL_RING:
						return CreateInstance(siNo, _e_game.Omaha4HL, _e_game_category.omaha, _e_filter_club_gametype.plo4_hl, _e_tour_type.none, true);
					case _e_si_no.OM5HL_RING:
						return CreateInstance(siNo, _e_game.Omaha5HL, _e_game_category.omaha, _e_filter_club_gametype.plo5_hl, _e_tour_type.none, true);
					case _e_si_no.OM6HL_RING:
						return CreateInstance(siNo, _e_game.Omaha6HL, _e_game_category.omaha, _e_filter_club_gametype.plo6_hl, _e_tour_type.none, true);
					case _e_si_no.TOUR_MTT:
						return CreateInstance(siNo, _e_game.none, _e_game_category.none, _e_filter_club_gametype.mtt, _e_tour_type.mtt_game, false);
					case _e_si_no.HO_MTT:
						return CreateInstance(siNo, _e_game.Holdem, _e_game_category.holdem, _e_filter_club_gametype.mtt, _e_tour_type.mtt_game, false);
					case _e_si_no.OM4_MTT:
						return CreateInstance(siNo, _e_game.Omaha4, _e_game_category.omaha, _e_filter_club_gametype.mtt, _e_tour_type.mtt_game, false);
					case _e_si_no.OM5_MTT:
						return CreateInstance(siNo, _e_game.Omaha5, _e_game_category.omaha, _e_filter_club_gametype.mtt, _e_tour_type.mtt_game, false);
					case _e_si_no.SHO_MTT:
						return CreateInstance(siNo, _e_game.SixPlusHo, _e_game_category.sixPlusHo, _e_filter_club_gametype.mtt, _e_tour_type.mtt_game, false);
					case _e_si_no.OM6_MTT:
						return CreateInstance(siNo, _e_game.Omaha6, _e_game_category.omaha, _e_filter_club_gametype.mtt, _e_tour_type.mtt_game, false);
					case _e_si_no.OM4HL_MTT:
						return CreateInstance(siNo, _e_game.Omaha4HL, _e_game_category.omaha, _e_filter_club_gametype.mtt, _e_tour_type.mtt_game, true);
					case _e_si_no.OM5HL_MTT:
						return CreateInstance(siNo, _e_game.Omaha5HL, _e_game_category.omaha, _e_filter_club_gametype.mtt, _e_tour_type.mtt_game, true);
					case _e_si_no.OM6HL_MTT:
						return CreateInstance(siNo, _e_game.Omaha6HL, _e_game_category.omaha, _e_filter_club_gametype.mtt, _e_tour_type.mtt_game, true);
					case _e_si_no.TOUR_SNG:
						return CreateInstance(siNo, _e_game.none, _e_game_category.none, _e_filter_club_gametype.none, _e_tour_type.sng_game, false);
					case _e_si_no.HO_SNG:
						return CreateInstance(siNo, _e_game.Holdem, _e_game_category.holdem, _e_filter_club_gametype.sng, _e_tour_type.sng_game, false);
					case _e_si_no.OM4_SNG:
						return CreateInstance(siNo, _e_game.Omaha4, _e_game_category.omaha, _e_filter_club_gametype.sng, _e_tour_type.sng_game, false);
					case _e_si_no.OM5_SNG:
						return CreateInstance(siNo, _e_game.Omaha5, _e_game_category.omaha, _e_filter_club_gametype.sng, _e_tour_type.sng_game, false);
					case _e_si_no.SHO_SNG:
						return CreateInstance(siNo, _e_game.SixPlusHo, _e_game_category.sixPlusHo, _e_filter_club_gametype.sng, _e_tour_type.sng_game, false);
					case _e_si_no.OM6_SNG:
						return CreateInstance(siNo, _e_game.Omaha6, _e_game_category.omaha, _e_filter_club_gametype.sng, _e_tour_type.sng_game, false);
					case _e_si_no.OM4HL_SNG:
						return CreateInstance(siNo, _e_game.Omaha4HL, _e_game_category.omaha, _e_filter_club_gametype.sng, _e_tour_type.sng_game, true);
					case _e_si_no.OM5HL_SNG:
						return CreateInstance(siNo, _e_game.Omaha5HL, _e_game_category.omaha, _e_filter_club_gametype.sng, _e_tour_type.sng_game, true);
					case _e_si_no.OM6HL_SNG:
						return CreateInstance(siNo, _e_game.Omaha6HL, _e_game_category.omaha, _e_filter_club_gametype.sng, _e_tour_type.sng_game, true);
					// Any other value, including one not defined in the enum, gets the invalid
					// instance.
					default:
						return CreateInvalidInstance();
				}
			}
		}

		public class Table
		{
			/// <summary>
			/// Cache keyed by code, so each code maps to one shared record once created.
			/// </summary>
			private Dictionary<_e_si_no, GameTypeInfo> _dict = new Dictionary<_e_si_no, GameTypeInfo>();
			Factory _factory = new Factory();

			/// <summary>
			/// Walks the values of _e_si_no in Enum.GetValues order and caches the factory's record
			/// for each one. It stops as soon as it meets a value already in the cache.
			/// </summary>
			public void Preload()
			{
				var set = Enum.GetValues(typeof(_e_si_no));
				foreach (_e_si_no siNo in set)
				{
					if (_dict.ContainsKey(siNo))
						return;

					var instance = _factory.Create(siNo);
					_dict.Add(siNo, instance);
				}
			}

			/// <summary>
			/// Returns the cached record, or builds, stores and returns a new one. Repeated lookups
			/// of the same code therefore give the same instance, whether or not Preload ran first.
			/// </summary>
			public GameTypeInfo this[_e_si_no siNo]
			{
				get
				{
					if (_dict.TryGetValue(siNo, out var instance))
						return instance;

					instance = _factory.Create(siNo);
					_dict.Add(siNo, instance);
					return instance;
				}
			}
		}
	}
}
