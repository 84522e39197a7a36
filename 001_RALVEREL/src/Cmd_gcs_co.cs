/*
 * Runs the client-side handlers for game-server commands on one table, found through _gcKey. Each
 * nested class is bound to one packet type through its GsCommand generic argument and overrides
 * RunCommand. Most handlers look up the TableInfo, log and stop if it is missing, and return true
 * with no changes while the app is paused. They then write the packet into the table, seat and
 * user model and only after that call the matching NHPLOGameTable Draw method, so drawing sees the
 * updated state. Reserved actions are shared through ReserveInfoManager, keyed by the table's GC
 * index: Select_Reserve_INFO sets them, Select_CMD consumes them, and Select_INFO and
 * Table_State_INFO clear them. Table_Data_INFO rebuilds the whole table from a snapshot; the other
 * handlers apply changes on top of it.
 */
using UnityEngine;
using RALVEREL;
using static RALVEREL.gcs;
using static RALVEREL.gcs_co;
using System.Collections.Generic;
using System.Reflection;


namespace RALVEREL
{
	/// <summary>
	/// A static container with no state of its own. Each nested class is one handler, and its
	/// packet reaches RunCommand as _pk.
	/// </summary>
	public static class Cmd_gcs_co
	{
		#region gcs_co
		/// <summary>
		/// Applies posted antes. For each listed seat it sets the ante as the current bet, marks
		/// the last action as an ante and replaces the user's stack with the server's value, then
		/// lets the NHPLO table draw the antes.
		/// </summary>
		public class Ante_INFO : GsCommand<P_Ante_INFO>
		{
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				// A missing table is logged, and the command returns whatever HSDebug.ErrLog
				// returns. Nothing else in the handler runs. The same lookup block opens most
				// handlers below.
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				// While the app is paused the packet counts as handled: true is returned, but no
				// model or UI change is made.
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				foreach (P_AnteSeatData _data in _pk.seatDataList)
				{
					// 데이터를 받은 Seat에서 손정보를 갱신한다.
					SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(_data.seatIdx);
					// A seat index the client does not know is skipped silently. The other seats
					// in the list are still processed.
					if (seatInfo != null)
					{
						// SetCurBetChips is given a fresh one-element list that holds only the
						// posted ante. Select_INFO and Table_Data_INFO pass full chip lists
						// instead.
						seatInfo.SetCurBetChips(new List<long>{_data.postedAnteChip});
						
						// 일단 이렇게 해서 데이터 보낸다 -_-
						seatInfo.SetLastAction(_e_select_flag.CO_BTN_ANTE);
						
						// ((유저에대해서)) UI(칩정보)를 바꾼다
						UserInfo userInfo = seatInfo.GetUserInfo();
						if (userInfo != null)
						{
						    // userChip is the stack as the server reports it. It is set directly,
						    // and nothing here subtracts the ante locally.
						    userInfo.SetChip(_data.userChip);
						}
					}
				}

				// 안티 관련 액션은 .... GameTable에서 처리한다
				GameTable gameTable = tableInfo.GetGameTable();
				// The assertion does not replace the null check below. Drawing is skipped when
				// there is no game table or it is not an NHPLOGameTable.
				HSDebug.IsTrue(null != gameTable, "GetGameTable", MethodBase.GetCurrentMethod().Name);
				if(gameTable != null)
				{
					// Only an NHPLOGameTable draws antes. Any other table type keeps the model
					// update but gets no drawing.
					NHPLOGameTable nhloGameTable = gameTable as NHPLOGameTable;
					if ( nhloGameTable != null )
					{
						nhloGameTable.Draw_P_Ante_INFO(_pk);
					}
				}
				
				// Returns true even when nothing was drawn, so a table with no game table or a
				// different type is not reported as a failure.
				return true;
			}
		}
		//
		public class BCard_INFO : GsCommand<P_BCard_INFO>
		{
			/// <summary>
			/// Adds the dealt board cards, then turns the packet's win-probability list into sorted
			/// per-hand equities for each seat before drawing.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo;
				NHPLOGameTable nhploGameTable;
				// TryGetGameTable returns both the table info and the game table as
				// NHPLOGameTable. False means either one is unavailable, and this handler then
				// stops with a single combined log message.
				if (LazySingleton<TableInfoManager>.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, 
							out tableInfo, out nhploGameTable) == false )
				{
					return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				// 보드를 추가한다
				foreach(P_BCard _bCard in _pk.boardList)
				{
					// Each P_BCard names a hand index. Its card values are appended to that hand's
					// community cards in packet order.
					foreach(ushort cardVal in _bCard.cardValList)
					{
						tableInfo.AddCommunityCard(_bCard.handIdx,cardVal);
					}
				}

				// 2카드시 HandIdx 별로 분배때린다
				Dictionary<int, List<PlayerEquity>> handIdxDic = new Dictionary<int, List<PlayerEquity>>();

				// Entries are grouped by hand_idx so that each hand is sorted on its own. For
				// example, (hand 0, seat 2), (hand 1, seat 2) and (hand 0, seat 5) give hand 0 the
				// seats 2 and 5, and hand 1 seat 2.
				foreach ( Win_Prob_Seat_Data _data in _pk.winProbList )
				{
					if (handIdxDic.ContainsKey(_data.hand_idx) == false)
					{
						handIdxDic.Add(_data.hand_idx, new List<PlayerEquity>());
					}
					// Every entry starts with EEquityType.None. The value held in _type after
					// SortEquity is what SetWinProb receives.
					handIdxDic[_data.hand_idx].Add(new PlayerEquity(_data.seat, _data.winProb10k, EEquityType.None));
				}

				foreach(var winProbKv in handIdxDic)
				{				
					List<PlayerEquity> equityList = winProbKv.Value;
					// The list is passed by ref, so the loop below walks it in the order
					// SortEquity leaves it.
					TableCommonFuction.SortEquity(ref equityList);

					foreach(var equ in equityList)
					{
						SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(equ.seatIdx);
						if (seatInfo != null)
						{
							// 승리 카테고리 에쿼티 여기
							seatInfo.SetWinProb(winProbKv.Key, true, equ._equity, equ._type);
						}
					}
				}
				
				// Drawing comes after every listed seat has its equity stored.
				nhploGameTable.Draw_P_BCard_INFO(_pk);

				return true;
			}
		}
		//
		public class Blind_CMD : GsCommand<P_Blind_CMD>
		{
			/// <summary>
			/// Records the command state, draws the blind prompt and tells smart focus that this
			/// table needs attention. It needs an NHPLO game table.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo;
				NHPLOGameTable nhploGameTable;
				if (LazySingleton<TableInfoManager>.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, 
							out tableInfo, out nhploGameTable) == false)
				{
					// When TryGetGameTable fails, tableInfo shows which part was missing. If it is
					// null the table itself is unknown; otherwise the table exists but has no
					// NHPLO game table. Each case gets its own log message.
					if (tableInfo == null)
					{
						return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
					}
					else
					{
						return HSDebug.ErrLog(GetType().Name, "gameTable is null(gckey:{0})", _gcKey);
					}
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				tableInfo.SetCmdState(tableInfo.GetState());
			
				// SetCmdState runs before drawing. It saves the current table state so that a
				// later request can send it back, as DoReserveAction does with GetCmdState.
				nhploGameTable.Draw_P_Blind_CMD(_pk);
				// Smart focus is notified after drawing, using the table's GC index rather than
				// the game key.
				LazySingleton<SmartFocusManager>.Instance.OnTurnNotice(tableInfo.GetGCIndex());

				return true;
			}
		}
		/// <summary>
		/// Applies one seat's blind post: the raise as the current bet, the dead chip, the last
		/// action taken from the blind's button flags, and the user's stack. It then updates the
		/// pot display and draws.
		/// </summary>
		public class Blind_INFO:GsCommand<P_Blind_INFO>
		{
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if(tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(_pk.seatIdx);
				if (null != seatInfo)
				{
					seatInfo.SetCurBetChips(new List<long>{_pk.rBlind.raiseChip});
					seatInfo.SetDeadChip(_pk.rBlind.deadChip);
					// btnFlags is cast straight to _e_select_flag, so the server's flag values
					// must match that enum.
					seatInfo.SetLastAction((_e_select_flag)_pk.rBlind.btnFlags);
					UserInfo userInfo = seatInfo.GetUserInfo();
					if (userInfo!=null)
					{
						userInfo.SetChip(_pk.userChip);
					}
					// 타이머 정리한다
					// P_Blind_INFO을 받은 경우 액션을 취한 유저에 한해서 타이머 표시부를 지워준다
					seatInfo.SetTimer(_e_time.none, null);

					// The multi-table button is refreshed only when the blind came from the local
					// player's own seat.
					if ( seatInfo.IsMySeat() )
					{
						FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().Refresh();
					}
				}

				// P_Blind_INFO에서 Pot이 변경되므로 설정해준다.
				FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().OnChangeTotalPot(tableInfo.GetGCIndex());

				// The pot display on the multi-table button is updated before this point, whether
				// or not the seat was found.
				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null!=gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_Blind_INFO(_pk);
				}
				
				return true;
			}
		}
		public class Blind_RES : GsCommand<P_Blind_RES>
		{
			/// <summary>
			/// Handles the response to the client's own blind request. There is no table lookup or
			/// pause guard. An invalid-parameter error is treated as success and shows no message.
			/// </summary>
			protected override bool RunCommand()
			{
				//-------------- default ----------
				if (_pk.err_cd == gs._e_err_t.common_invalid_parameter )
				{
					return true;	
				}

				// no_error returns true. Any other code is passed to HandleLocalize, and the
				// command's result is whatever that call returns.
				if ( _pk.err_cd == gs._e_err_t.no_error ||
						ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, -1, _gcKey))
				{
					return true;
				}

				// Reached only when the code is an error and HandleLocalize returned false.
				return false;
			}
		}
		//
		public class Blind_Seat_INFO:GsCommand<P_Blind_Seat_INFO>
		{
			/// <summary>
			/// Runs only the common lookup and pause guard. The packet itself changes no state
			/// here.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				// P_Blind_Seat_INFO는 NHPLO에만 구현한다

				return true;
			}
		}
		// 는 정보는 출력하는 시점만 조절해서 준다. 액션명령에 이어서 바로 이 명령이 오지 않는다는 의미이다.
		public class CardHand_INFO:GsCommand<P_CardHand_INFO>
		{
			/// <summary>
			/// Saves the packet as the table's current hand info before the game-table check. The
			/// model is therefore updated even when no NHPLO table is there to draw it.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				tableInfo.SetCurHandInfo(_pk);

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				// A missing or non-NHPLO game table ends the command with true, so it is not an
				// error for this packet.
				if (null==gameTable || gameTable is NHPLOGameTable == false)
				{
					return true;
				}
				
				NHPLOGameTable nhloGameTable = gameTable as NHPLOGameTable;
				nhloGameTable?.Draw_P_CardHand_INFO(_pk);
				return true;
			}
		}
		//
		public class ChipTable_INFO : GsCommand<P_ChipTable_INFO>
		{
			/// <summary>
			/// Updates the total-pot display on the multi-table button, then passes the packet to
			/// the NHPLO table to draw. No seat or user state is written here.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo;
				NHPLOGameTable nhploGameTable;
				if (LazySingleton<TableInfoManager>.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, 
							out tableInfo, out nhploGameTable) == false)
				{
					// One message covers both a missing table and a missing NHPLO game table,
					// because TryGetGameTable reports only a single false.
					return HSDebug.ErrLog(GetType().Name, "table info or game table is null(gckey:{0})", _gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				// P_ChipTable_INFO에서 Pot이 변경되므로 설정해준다.
				FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().OnChangeTotalPot(tableInfo.GetGCIndex());

				// chiptable_info는 여러 uid로 부터 받아서 멀티 스레드 특성상에서 작동이 이상함
				// 그래서 uid보다는 game gameTable에서 직접 받는다.
				nhploGameTable.Draw_P_ChipTable_INFO(_pk);
				return true;
			}
		}
		//
		public class DeadBlind_Seat_INFO:GsCommand<P_DeadBlind_Seat_INFO>
		{
			/// <summary>
			/// Checks the packet against local state only. It returns false when the game table is
			/// not NHPLO, the seat is unknown, or the seat has no user, and true otherwise,
			/// including when there is no game table at all.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if(null!=gameTable)
				{
					if (gameTable is NHPLOGameTable == false)
                    {
						return false;
					}
					
					SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(_pk.seatIdx);
					if (null == seatInfo)
					{
						return false;
					}
					int DeadSeatIdx = tableInfo.ToDisplaySeatIndex(_pk.seatIdx);

					if (null == seatInfo.GetUserInfo())
					{
						return false;
					}
				}
				
				return true;
			}
		}
		// 딜러를 .. 일단 해당 seat에 딜러로 표시하고, 참가자들에게 channelchat을 날린다
		public class Dealer_Seat_INFO:GsCommand<P_Dealer_Seat_INFO>
		{
			/// <summary>
			/// Stores the dealer seat index, then asks the game table to show the dealer button.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				tableInfo.SetDealerSeat(_pk.dealerSeatIdx);

				//사이드 포트 때문에 이쪽으로 이동 필요
				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null != gameTable, "GetGameTable", MethodBase.GetCurrentMethod().Name);
				// SetDealerSeat has already run, so the new seat is in place when
				// DisplayDealerButton is called.
				if (null != gameTable)
				{
					// This works with any GameTable, not only NHPLOGameTable, because
					// DisplayDealerButton is called on the base type.
					gameTable.DisplayDealerButton();
				}

				return true;
			}
		}
		//
		public class Option_INFO:GsCommand<P_Option_INFO>
		{
			/// <summary>
			/// Copies the ante, blinds, buy-in limits and game option type into TableInfo. There is
			/// no drawing step, and seats are not touched.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				tableInfo.SetAnte(_pk.AnteChip);
				tableInfo.SetSmallBlind(_pk.SBlindChip);
				tableInfo.SetBigBlind(_pk.BBlindChip);
				tableInfo.SetMinimumBuyin(_pk.buyinMinChip);
				tableInfo.SetMaximumBuyin(_pk.buyinMaxChip);
				tableInfo.SetGameOptionTy(_pk.gameOptionTy);

				// The process title is set from the game key only when get_tour_no() returns 0.
				// Any other value leaves the title unchanged.
				if(tableInfo.get_tour_no() == 0)
					MultiProcessHelper.SetProcessTitle(_gcKey);

				return true;
			}
		}
		//
		public class PCard_INFO : GsCommand<P_PCard_INFO>
		{
			/// <summary>
			/// Gives hole cards to every listed seat, then lets the NHPLO table draw the deal.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				// 홀카드를 추가한다
				foreach(P_PCard_INFO.SEAT_PCARD _data in _pk.seatPCardList)
				{
					SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(_data.seatIdx);
					// Cards meant for a seat the client does not know are dropped. The remaining
					// seats still receive theirs.
					if (seatInfo != null)
					{
						seatInfo.AddHoleCards(_data.rPCards.cards);
					}
				}
				
				// 액션은 .... GameTable에서 처리한다 -_-;
				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null!=gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_PCard_INFO(_pk);
				}
				
				return true;
			}
		}
		//
		public class PCard_Show_INFO : GsCommand<P_PCard_Show_INFO>
		{
			/// <summary>
			/// Opens one seat's hole cards and stores that seat's win probability for each hand,
			/// then draws. It needs an NHPLO game table.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo;
				NHPLOGameTable nhploGameTable;
				if (LazySingleton<TableInfoManager>.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, 
							out tableInfo, out nhploGameTable) == false)
				{
					return HSDebug.ErrLog(GetType().Name, "table info or game table is null(gckey:{0})", _gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(_pk.seatIdx);
				if (seatInfo != null)
				{
					// The seat is marked open first and then given the shown cards. Both happen
					// only when the seat is known.
					seatInfo.SetHoleCardsOpen(true);
					seatInfo.AddHoleCards(_pk.rPCard.cards);
					// The list position is the hand index, so a two-entry list updates hands 0 and
					// 1. Each entry carries its own validity flag. Unlike Win_Prob_INFO, these
					// values are not sorted, and the type is always None.
					for (int i = 0; i < _pk.winProbList.Count; ++i)
					{
						seatInfo.SetWinProb(i, _pk.winProbList[i].isValidWinProb, _pk.winProbList[i].prob10k, EEquityType.None);
					}
				}
				
				nhploGameTable.Draw_P_PCard_Show_INFO(_pk);

				return true;
			}
		}
		//
		public class Result_INFO : GsCommand<P_Result_INFO>
		{
			/// <summary>
			/// Stores the result list on the table, updates each listed seat's stats, icon and
			/// stack, and then draws the result.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------
				tableInfo.SetResults(_pk.resultList);

				// Walks the result list twice. The first pass sets seat stats and the run icon,
				// the second sets user stacks. Missing seats or users are skipped in each pass.
				foreach (P_ResultSeatInfo data in _pk.resultList)
				{
					SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(data.seatIdx);
					if (seatInfo != null)
					{
						seatInfo._vpip_bps = data.vpip_bps;
						seatInfo.RunIcon = data.run_icon;
					}
				}

				foreach(P_ResultSeatInfo _data in _pk.resultList)
				{
					SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(_data.seatIdx);
					if (seatInfo != null)
					{
						UserInfo userInfo = seatInfo.GetUserInfo();
						if (userInfo != null)
						{
							userInfo.SetChip(_data.userChip);
						}
					}
				}

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null != gameTable, "GetGameTable", MethodBase.GetCurrentMethod().Name);
				if(null != gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_Result_INFO(_pk);
				}
				
				return true;
			}
		}
		//
		public class RIT_Buy_Add_Time_RES : GsCommand<P_RIT_Buy_Add_Time_RES>
		{
			/// <summary>
			/// A pure error check with no table lookup or pause guard. It returns true on no_error,
			/// and otherwise whatever HandleLocalize returns.
			/// </summary>
			protected override bool RunCommand()
			{
				if (_pk.err_cd == gs._e_err_t.no_error ||
						ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, -1, _gcKey))
				{
					return true;
				}
				return false;
			}
		}
		//
		public class RIT_PROPOSE_CMD : GsCommand<P_RIT_PROPOSE_CMD>
		{
			/// <summary>
			/// Builds a two-entry equity list from the proposing and confirming seats, sorts it,
			/// stores both values under hand index 0, and draws the proposal.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo;
				NHPLOGameTable nhploGameTable;
				if (LazySingleton<TableInfoManager>.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, 
							out tableInfo, out nhploGameTable) == false)
				{
					return HSDebug.ErrLog(GetType().Name, "table info or game table is null(gckey:{0})", _gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------
				
				List<PlayerEquity> equityList = new List<PlayerEquity>();
				// If both seat indexes are the same, that seat is written twice and keeps
				// whichever entry comes last after sorting.
				equityList.Add(new PlayerEquity(_pk.proposeSeatIdx, _pk.proposeProb10k, EEquityType.None));
				equityList.Add(new PlayerEquity(_pk.confirmSeatIdx, _pk.confirmProb10k, EEquityType.None));
				TableCommonFuction.SortEquity(ref equityList);

				foreach(var equ in equityList)
				{
					SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(equ.seatIdx);
					if (seatInfo != null)
					{
						// Hand index 0 is hard-coded, so only the first hand's equity changes
						// here.
						seatInfo.SetWinProb(0, true, equ._equity, equ._type);
					}
				}

				nhploGameTable.Draw_P_RIT_PROPOSE_CMD(_pk);
				return true;
			}
		}
		//
		public class RIT_PROPOSE_RES : GsCommand<P_RIT_PROPOSE_RES>
		{
			/// <summary>
			/// Draws only successful responses. It runs the lookup and pause guard before looking
			/// at the error code.
			/// </summary>
			protected override bool RunCommand()
			{
				//-------------- default ----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				// On any error the handler stops before drawing, and the command result is
				// whatever HandleLocalize returns.
				if(_pk.err_cd != gs._e_err_t.no_error)
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, -1, _gcKey);

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null!=gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_RIT_PROPOSE_RES(_pk);
				}
				
				return true;
			}
		}
		
		public class RIT_PROPOSE_INFO : GsCommand<P_RIT_PROPOSE_INFO>
		{
			/// <summary>
			/// Lookup and pause guard, then the packet is drawn on an NHPLO table. No model state
			/// changes.
			/// </summary>
			protected override bool RunCommand()
			{
				//-------------- default ----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null!=gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_RIT_PROPOSE_INFO(_pk);
				}
				
				return true;
			}
		}
		//
		public class RIT_CONFIRM_CMD : GsCommand<P_RIT_CONFIRM_CMD>
		{
			/// <summary>
			/// Uses the same equity handling as RIT_PROPOSE_CMD, with the same propose and confirm
			/// field names, under hand index 0, before Draw_P_RIT_CONFIRM_CMD.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo;
				NHPLOGameTable nhploGameTable;
				if (LazySingleton<TableInfoManager>.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, 
							out tableInfo, out nhploGameTable) == false)
				{
					return HSDebug.ErrLog(GetType().Name, "table info or game table is null(gckey:{0})", _gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				List<PlayerEquity> equityList = new List<PlayerEquity>();
				equityList.Add(new PlayerEquity(_pk.proposeSeatIdx, _pk.proposeProb10k, EEquityType.None));
				equityList.Add(new PlayerEquity(_pk.confirmSeatIdx, _pk.confirmProb10k, EEquityType.None));
				TableCommonFuction.SortEquity(ref equityList);

				foreach(var equ in equityList)
				{
					SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(equ.seatIdx);
					if (seatInfo != null)
					{
						seatInfo.SetWinProb(0, true, equ._equity, equ._type);
					}
				}
				
				nhploGameTable.Draw_P_RIT_CONFIRM_CMD(_pk);
				return true;
			}
		}
		// P_Select_RES와 비슷한 일을 합니다.
		public class RIT_CONFIRM_RES : GsCommand<P_RIT_CONFIRM_RES>
		{
			/// <summary>
			/// Unlike RIT_PROPOSE_RES, this never draws. It returns true on no_error, and otherwise
			/// whatever HandleLocalize returns.
			/// </summary>
			protected override bool RunCommand()
			{
				//-------------- default ----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------
				if ( _pk.err_cd == gs._e_err_t.no_error ||
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, -1, _gcKey) )
				{
					return true;
				}
				return false;
			}
		}
		
		public class RIT_CONFIRM_INFO : GsCommand<P_RIT_CONFIRM_INFO>
		{
			/// <summary>
			/// Lookup and pause guard, then the packet goes to the NHPLO table's drawing method
			/// with no model change.
			/// </summary>
			protected override bool RunCommand()
			{
				//-------------- default ----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null!=gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_RIT_CONFIRM_INFO(_pk);
				}
				
				return true;
			}
		}

		//
		public class RIT_Result_INFO:GsCommand<P_RIT_Result_INFO>
		{
			/// <summary>
			/// Updates each listed seat's stats and run icon, then draws. Stacks are not touched
			/// here, unlike Result_INFO.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				foreach (P_RIT_Result_INFO.UserData data in _pk.userDataList)
				{
					SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(data.seatIdx);
					if (seatInfo != null)
					{
						seatInfo._vpip_bps = data.vpip_bps;
						seatInfo.RunIcon = data.run_icon;
					}
				}

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null!=gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_RIT_Result_INFO(_pk);
				}

				return true;
			}
		}
		//
		public class Select_CMD:GsCommand<P_Select_CMD>
		{
			/// <summary>
			/// Handles the server asking the local player to act. If a reserved action applies,
			/// DoReserveAction has already sent it, so the stored command is cleared and the input
			/// controls are switched off. Otherwise the command is stored, the timer display is
			/// updated, the turn sound and vibration play, and the table draws the prompt.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------
				tableInfo.SetCmdState( tableInfo.GetState() );

				// DoReserveAction has a side effect: when it returns true, the select request has
				// already been sent to the server.
				bool doAutoAction = DoReserveAction(tableInfo);
				if ( doAutoAction == false )
				{
					// The stored command stays pending until Select_INFO for the local seat sets
					// it back to null.
					tableInfo.SetSelectCmd(_pk);

					FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().OnChangeTimer(tableInfo.GetGCIndex());

					// Packets flagged is_app_refresh skip sound and vibration. The command is
					// still stored and drawn.
					if ( _pk.is_app_refresh == false )
					{
						// With multi-process on and smart focus enabled, the always-play sound
						// variant is used. Otherwise the normal PlayOneShot call gets -1 as its
						// second argument.
						if ( App.IsMultiProcess() && LazySingleton<SystemManager>.Instance.Setting.IsSmartFocus())
						{
							LazySingleton<SystemManager>.Instance.Sound.PlayOneShot_AlwaysPlay(SoundService._e_effect.Turn);
						}
						else
						{
							LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.Turn,-1);
						}
						
						LazySingleton<SystemManager>.Instance.Vibration.Vibrate(repeat: -1,strength: 1,duration: 0.5f,delay: 1);
					}
				}

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null!=gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					
					// The auto-action cleanup runs only inside the NHPLO branch. For another table
					// type, SetSelectCmd(null) and the control shutdown do not happen.
					if (doAutoAction == true)
					{
						// The reserved action has already answered this command, so no pending
						// command is kept.
						tableInfo.SetSelectCmd(null);

						NHPLOInputController ic = nhploGameTable.GetNHPLOInputController();
						if (null != ic)
						{
							ic.SetControls(InputController.None);//액션을 보낸 상태에선 단순히 InputController를 꺼준다.
						}
					}
					else
					{
						// doAutoAction is always false in this branch, so the prompt is drawn as a
						// normal turn.
						nhploGameTable.Draw_P_Select_CMD(_pk, doAutoAction);
						LazySingleton<SmartFocusManager>.Instance.OnTurnNotice(tableInfo.GetGCIndex());
					}
				}

				return true;
			}

			/// <summary>
			/// Maps the table's reservation onto an action the server currently allows. A FOLD
			/// reservation fires only when the fold flag is among the packet's button flags.
			/// check_fold picks check when that flag is offered and otherwise falls back to fold,
			/// without testing the fold flag. An unchecked reservation or any other type leaves
			/// NONE, and nothing is sent.
			/// </summary>
			private bool DoReserveAction(TableInfo tableInfo_)
			{
				_e_select_flag targetAction = _e_select_flag.CO_BTN_NONE;

				if ( FSMonoSingleton<ReserveInfoManager>.Instance.GetReserveCheck(tableInfo_.GetGCIndex()) )
				{
					if ( FSMonoSingleton<ReserveInfoManager>.Instance.GetReserveType(tableInfo_.GetGCIndex()) 
							== RevBtn_t.FOLD )
					{
						// For example, flags that offer check and bet but not fold leave a FOLD
						// reservation unused, so the player gets the normal prompt.
						if ( GlobalFunction.IsExist((uint)_pk.rSelect.btnFlags, (uint)_e_select_flag.CO_BTN_FOLD) == true)
						{
							targetAction = _e_select_flag.CO_BTN_FOLD;
						}
					}
					else if ( FSMonoSingleton<ReserveInfoManager>.Instance.GetReserveType(
								tableInfo_.GetGCIndex()) == RevBtn_t.check_fold )
					{
						//체크 우선
						if(GlobalFunction.IsExist((uint)_pk.rSelect.btnFlags, (uint)_e_select_flag.CO_BTN_CHECK))
						{
							targetAction = _e_select_flag.CO_BTN_CHECK;
						}
						else
						{
							targetAction = _e_select_flag.CO_BTN_FOLD;
						}
					}
				}

				// Returning false tells RunCommand to run the normal turn path.
				if ( targetAction == _e_select_flag.CO_BTN_NONE )
				{
					return false;
				}

				// Sends the state saved by SetCmdState at the start of RunCommand, ReserveBtn as
				// the bet action, the chosen flag, 0 as the fifth argument, and the time-bank
				// seconds used so far.
				LazySingleton<SocketManager>.Instance.Sender.game_P_Select_REQ(
						_gcKey, 
						(uint)tableInfo_.GetCmdState(), 
						_e_bet_action.ReserveBtn, 
						(uint)targetAction,
						0,
						tableInfo_.GetUsedTimeBankSecs());
				return true;
			}
		}
		//
		public class Select_INFO : GsCommand<P_Select_INFO>
		{
			/// <summary>
			/// Applies one seat's completed action. It sets the last action, bet chips and stack,
			/// closes the local player's turn, clears the timer, updates the multi-table displays,
			/// and draws.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(_pk.seatIdx);
				if (seatInfo != null)
				{
					seatInfo.SetLastAction(_pk.btnFlags);
					seatInfo.SetCurBetChips(_pk.table_chip_list);
					
					// ((유저에대해서)) UI(칩정보)를 바꾼다
					UserInfo userInfo = seatInfo.GetUserInfo();
					if (userInfo != null)
					{
						userInfo.SetChip(_pk.userChip);
					}
					
					// When the local seat acted, the pending select command from Select_CMD is
					// cleared because the turn is over.
					if ( seatInfo.IsMySeat() == true )
					{
						tableInfo.SetSelectCmd(null);

						// 폴드를 보냈거나 올인에 의한 자동 폴드의 경우에 대해서는 예약자동액션을 제거한다
						if ( _e_select_flag.CO_BTN_FOLD == _pk.btnFlags 
								|| _pk.userChip == 0)
						{
							FSMonoSingleton<ReserveInfoManager>.Instance.InitData(tableInfo.GetGCIndex());
						}
					}
				}
				
				// 타이머 정리한다
				tableInfo.TimerClear(_pk.seatIdx);

				// The timer and pot displays update after TimerClear, so they reflect the seat's
				// cleared timer.
				FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().OnChangeTimer(tableInfo.GetGCIndex());
				// P_Select_INFO에서 Pot이 변경되므로 설정해준다.
				FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().OnChangeTotalPot(tableInfo.GetGCIndex());

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null != gameTable, "GetGameTable", MethodBase.GetCurrentMethod().Name);
				if(null != gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_Select_INFO(_pk);
				}
				
				return true;
			}
		}
		//
		public class Select_RES : GsCommand<P_Select_RES>
		{
			/// <summary>
			/// Lookup and pause guard, then the error code: true on no_error, and otherwise
			/// whatever HandleLocalize returns.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				if ( _pk.err_cd == gs._e_err_t.no_error ||
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, -1, _gcKey) )
				{
					return true;
				}
				return false;
			}
		}
		//
		public class Select_Reserve_INFO : GsCommand<P_Select_Reserve_INFO>
		{
			/// <summary>
			/// Decides which reservation type to offer and whether it stays checked. If isShow is
			/// set, the server's type is used. Otherwise, when not all-in and the local seat has
			/// chips, check_fold is offered; in every other case the type is none. The result is
			/// stored in ReserveInfoManager and drawn.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				// 자동 액션 정보 초기화및 UI 설정
				RevBtn_t curType = RevBtn_t.none;
				bool	 curCheck = false;

				if ( _pk.isShow == true )
				{
					curType = _pk.revBtnFlags;
				}
				else if (_pk.is_allin == false)
				{
					SeatInfo mySeatInfo = tableInfo.GetMySeatInfo();
					// A missing local seat or a zero stack leaves the type as none. This also
					// happens when is_allin is true and isShow is false.
					if ( null != mySeatInfo && 0 < mySeatInfo.GetUserInfo().GetChip() )
					{
						curType = RevBtn_t.check_fold;
					}
				}

				// The stored check survives only when the type is unchanged, or when a stored
				// check_fold narrows to FOLD. For example, check_fold checked followed by a new
				// FOLD keeps the check. FOLD followed by check_fold falls through, and the check
				// resets to false.
				if ( curType == FSMonoSingleton<ReserveInfoManager>.Instance.GetReserveType(tableInfo.GetGCIndex()) )
				{
					curCheck = FSMonoSingleton<ReserveInfoManager>.Instance.GetReserveCheck(tableInfo.GetGCIndex());
				} 
				else if ( FSMonoSingleton<ReserveInfoManager>.Instance.GetReserveType(tableInfo.GetGCIndex()) == RevBtn_t.check_fold 
						&& curType == RevBtn_t.FOLD )
				{
					curCheck = FSMonoSingleton<ReserveInfoManager>.Instance.GetReserveCheck(tableInfo.GetGCIndex());
				} 
				else if ( curType == RevBtn_t.none )
				{
					curType = RevBtn_t.none;
					curCheck = false;
				}
			
				// SetCheck overwrites this table's reservation with both values. Select_CMD later
				// reads them back through GetReserveType and GetReserveCheck.
				FSMonoSingleton<ReserveInfoManager>.Instance.SetCheck(tableInfo.GetGCIndex(), curType, curCheck);

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null!=gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					// Drawing gets the computed type and check, not the packet.
					nhploGameTable.Draw_P_Select_Reserve_INFO(curType, curCheck);
				}
				
				return true;
			}
		}
		//
		public class Show_INFO : GsCommand<P_Show_INFO>
		{
			/// <summary>
			/// Handles showdown reveals for several seats at once. A seat's cards are marked open
			/// only when its flag is SHOWCARDS, and cards are added only for other players' seats.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				// 여러명에 오픈을 할 수 있으므로 여기서 홀카드를 추가한다
				foreach(P_Show_INFO.Show_Data _data in _pk.showDataList)
				{
					// 보낸 Seat에서 손정보를 갱신한다.
					SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(_data.seatIdx);
					if (seatInfo != null)
					{
						if (_e_select_flag.CO_BTN_SHOWCARDS == _data.btnFlags)
						{
							seatInfo.SetHoleCardsOpen(true);
						}

						// The local seat's cards are not passed to AddHoleCards here, even when it
						// shows.
						if(seatInfo.IsMySeat() == false)
						{
							seatInfo.AddHoleCards(_data.rPCard.cards);
						}
					}
				}
				
				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null!=gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_Show_INFO(_pk);
				}
				
				return true;
			}
		}
		//
		public class Show_PCard_Open_CMD : GsCommand<P_Show_PCard_Open_CMD>
		{
			/// <summary>
			/// Makes the NHPLO input controller show the show-cards button with the packet's cards.
			/// No model state changes.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null != gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null != gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOInputController ic = (gameTable as NHPLOGameTable).GetNHPLOInputController();
					if (null != ic)
					{
						ic.ShowShowCardButton(true,_pk.rPCards.cards);//쇼카드를 보여주는 버튼을 Displa해라
					}
				}
				
				return true;
			}
		}
		//
		public class Show_PCard_Open_INFO : GsCommand<P_Show_PCard_Open_INFO>
		{
			/// <summary>
			/// Sets _direct to true when the command is initialised. Show_PCard_Open_RES and
			/// Show_Rabbit_Card_RES do the same.
			/// </summary>
			protected override void OnInit()
			{
				_direct = true;
			}

			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}

				if(tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------
				if (_pk.btnFlag == 0x2000) // NOW_SHOW
				{
					// Cards are added only under the flag value tested above. Packets with any
					// other flag still reach drawing without a model change.
					SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(_pk.seatIdx);
					if (seatInfo != null)
					{
						// 보낸 Seat에서 손정보를 갱신한다.
						seatInfo.AddHoleCards(_pk.rPCard.cards);
					}
				}

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null != gameTable, "GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null != gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_Show_PCard_Open_INFO(_pk);
				}

				return true;
			}
		}
		//
		public class Show_PCard_Open_RES : GsCommand<P_Show_PCard_Open_RES>
		{
			/// <summary>
			/// Overrides only OnInit and has no RunCommand override of its own.
			/// </summary>
			protected override void OnInit()
			{
				_direct = true;
			}
		}
		//
		public class Show_Rabbit_Card_CMD : GsCommand<P_Show_Rabbit_Card_CMD>
		{
			/// <summary>
			/// Appends rabbit cards to the community cards of each listed hand index. It then calls
			/// Draw_P_Show_Rabbit_Card_RES, the RES-named drawing method, with this CMD packet.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo;
				NHPLOGameTable nhploGameTable;
				if (LazySingleton<TableInfoManager>.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey,
						out tableInfo, out nhploGameTable) == false)
				{
					return HSDebug.ErrLog(GetType().Name, "table info or game table is null(gckey:{0})", _gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				// 래빗카드를 추가한다
				foreach(P_RabbitCard _data in _pk.rabbitCardList)
				{
					foreach(ushort cardVal in _data.cardList)
					{
						tableInfo.AddCommunityCard(_data.handIdx, cardVal);
					}
				}
				
				nhploGameTable.Draw_P_Show_Rabbit_Card_RES(_pk);

				return true;
			}
		}
		//
		public class Show_Rabbit_Card_RES : GsCommand<P_Show_Rabbit_Card_RES>
		{
			/// <summary>
			/// Overrides only OnInit, setting _direct, and has no RunCommand override of its own.
			/// </summary>
			protected override void OnInit()
			{
				_direct = true;
			}
		}
		//
		public class Table_Data_INFO : GsCommand<P_Table_Data_INFO>
		{
			/// <summary>
			/// Rebuilds the table from a full snapshot. It runs both init calls, sets the stage,
			/// state and dealer, then adds boards, seats, users, timers, hole cards, pots and bet
			/// chips, computes display seat indexes, and finally draws. The other handlers apply
			/// their changes on top of what this sets.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}				
				//-------------- end ----------

				tableInfo.InitCommon();// 일반 초기화
				tableInfo.InitGameCO();// fixed limit 초기화
				tableInfo.SetStageNo(_pk.stageNo);// 테이블의 수정버전값을 세팅한다
				tableInfo.SetState((_e_table_state_t)(int)_pk.tableState);// 테이블의 상태값을 세팅한다
				tableInfo.SetDealerSeat(_pk.dealerSeatIdx);// 테이블의 딜러버튼위치를 세팅한다
				tableInfo.all_allin = _pk.is_all_allin;
				tableInfo._table_data_info = _pk;
				tableInfo._join_hand_cnt = _pk.self_seat.join_hand_cnt;
				
				// 보드를 추가한다
				for (int idx=0; idx<_pk.bcard_list.Count; ++idx)
				{
					foreach(ushort cardVal in _pk.bcard_list[idx].cardValList)
					{
						tableInfo.AddCommunityCard(idx, cardVal);
					}
				}

				// seatdata를 먼저 처리한다
				foreach (P_Table_Data_INFO.SEAT_DATA _data in _pk.seatDataList)
				{
					// 좌석 등록
					if (null != _data)
					{
						// target
						SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(_data.seatIdx);
						// A seat unknown locally is created and registered before its fields are
						// filled, so later lookups in this method find it.
						if (seatInfo == null)
						{
							seatInfo = new SeatInfo();
							tableInfo.AddSeatInfo(seatInfo);
						}

						// setter
						seatInfo._vpip_bps = _data.vpip_bps;
						seatInfo.RunIcon = _data.run_icon;
						_e_select_flag lastBtnFlags = (_e_select_flag)_data.lastBtnFlags;

						seatInfo.SetGCKey(_gcKey);// 게임코드.
						seatInfo.SetState(_data.seatState);// 좌석상태.
						seatInfo.SetRealSeatIndex(_data.seatIdx);// seat 자리번호.
						seatInfo.SetLastAction(lastBtnFlags);

						// 정보 설정.
						P_User_Data user_data = _data.userData;
						UserInfo userInfo = seatInfo.GetUserInfo();
						// An existing UserInfo is reused and overwritten field by field. A new one
						// is made only when the seat had none, and SetUserInfo attaches it in both
						// cases.
						if (userInfo == null)
						{
							userInfo = new UserInfo();
						}
						userInfo.SetUserNo(user_data.user_no);
						userInfo.SetUserID(user_data.user_id);
						userInfo.SetNickName(user_data.nickname);
						userInfo.SetCountry(user_data.country_code);
						userInfo.SetChip(user_data.user_chip);
						userInfo.SetAvatarImageName(user_data.user_img);
						userInfo.SetMemberShip(user_data.user_membership);
						seatInfo.SetUserInfo(userInfo);

						// The local seat is found by matching the account's user number against
						// the seat's user_no, so at most the seats with that number are marked as
						// the player's own.
						seatInfo.SetMySeat( ( FSMonoSingleton<AccountManager>.Instance.GetUserNo() == user_data.user_no ) ? true : false );

						// 타이머관련 값 설정.
						if (_pk.rTTD.seatIdx == _data.seatIdx)
						{
							seatInfo.SetTimer(_pk.rTTD.timeTy, _pk.rTTD.timer);
						}

						// 자리비움 만료 시간
						if((_data.seatState & (uint)_e_seat_state_t.SD_SITOUT) == (uint)_e_seat_state_t.SD_SITOUT)
						{
							seatInfo.SetSitoutExpireTime(GlobalTimeManager.ToLocalTime(_data.sitout_expire_time, true));
						}

						// set MyHand
						seatInfo.SetHoleCardsOpen(_data.show_cards_yn);
						seatInfo.AddHoleCards(_data.rPCard.cards);

						// A participating seat whose state lacks the SD_SITPLAY bits is shown as
						// folded. This overrides the lastBtnFlags applied above.
						if (_data.isParticipate == true && ((_data.seatState & (uint)_e_seat_state_t.SD_SITPLAY) != (uint)_e_seat_state_t.SD_SITPLAY))
						{
							seatInfo.SetLastAction(_e_select_flag.CO_BTN_FOLD);
						}

						//스트래들이 걸린 유저의 경우
						seatInfo.SetStraddle(_data.first_straddler);
					}
				}
				
				// TableData에 Pot정보를 넣어준다.
				tableInfo.SetTotalPot(_pk.rPot.totalPot);
				tableInfo.SetSidePotList(_pk.rPot.curPotList);

				// 한 판의 머니를 셋팅한다.
				foreach(P_TablePot.BET_CHIP betChip in _pk.rPot.playerBetChipList)
				{
					SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(betChip.seatIdx);
					if (null!=seatInfo)
					{
						seatInfo.SetCurBetChips(betChip.table_chip_list);
					}
				}

				List<SeatInfo> seatInfoList = tableInfo.GetSeatInfoList();
				// Display indexes are set only after every seat exists. When the local player is
				// seated, the real index is converted through TableCommonFuction using the table;
				// otherwise tableInfo.ToDisplaySeatIndex is used.
				if (tableInfo.IsMyPlayerInTable() )
				{
					foreach(var si in seatInfoList)
					{
						si.SetDisplaySeatIndex(TableCommonFuction.ConvertSeatIndexRealToDisplay(si.GetRealSeatIndex(),tableInfo));
					}
				}
				else
				{
					foreach(var it in seatInfoList)
					{
						it.SetDisplaySeatIndex(tableInfo.ToDisplaySeatIndex(it.GetRealSeatIndex()));
					}
				}

				FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().Refresh();

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null != gameTable, "GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null != gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_Table_Data_INFO(_pk);
				}
				
				return true;
			}
		}
		//
		public class Table_State_INFO : GsCommand<P_Table_State_INFO>
		{
			/// <summary>
			/// Stores the new table state and runs the work tied to it: resetting last actions,
			/// clearing stage data, and dropping reservations. Then it updates the multi-table
			/// button and draws.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				tableInfo.SetState((_e_table_state_t)(int)_pk.tableState);

				// GetState with an argument tests the stored state. CO_STATE_BET_FIRST resets
				// every player's last action, and CO_STATE_NONE clears stage data. Other states
				// skip both.
				if (tableInfo.GetState(_e_table_state_t.CO_STATE_BET_FIRST)==true)
				{
					tableInfo.ResetPlayerLastAction();
				}
				else if (tableInfo.GetState(_e_table_state_t.CO_STATE_NONE)==true)
				{
					tableInfo.ClearStageData();
				}

				// This relies on enum ordering. Any state at or after CO_STATE_SHOW clears
				// reserved actions for this table.
				if ((int)_e_table_state_t.CO_STATE_SHOW <= (int)tableInfo.GetState())
				{
					FSMonoSingleton<ReserveInfoManager>.Instance.InitData(tableInfo.GetGCIndex());
				}

				FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().OnChangeState( tableInfo.GetGCIndex() );//맥스벳 스몰벳 콜금액 바꾸기 처리

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null != gameTable, "GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null != gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_Table_State_INFO(_pk);
				}
				
				return true;
			}
		}
		//
		public class Wait_for_BB_INFO : GsCommand<P_Wait_for_BB_INFO>
		{
			/// <summary>
			/// Stores the wait-for-big-blind packet on the table, refreshes the multi-table button
			/// state and then draws.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------
				
				tableInfo.SetWaitBB(_pk);
				FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().OnChangeState( tableInfo.GetGCIndex() );//맥스벳 스몰벳 콜금액 바꾸기 처리

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null != gameTable, "GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null != gameTable && gameTable is NHPLOGameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_Wait_for_BB_INFO(_pk);
				}

				return true;
			}
		}
		//
		public class Win_Prob_INFO : GsCommand<P_Win_Prob_INFO>
		{
			/// <summary>
			/// Groups the win probabilities by hand index, sorts each group and stores each seat's
			/// equity per hand, then draws. It needs an NHPLO game table.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo;
				NHPLOGameTable nhploGameTable;
				if (LazySingleton<TableInfoManager>.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, out tableInfo, out nhploGameTable) == false)
				{
					return HSDebug.ErrLog(GetType().Name, "table info or game table is null(gckey:{0})", _gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				Dictionary<int, List<PlayerEquity>> handIdxDic = new Dictionary<int, List<PlayerEquity>>();
				foreach(Win_Prob_Seat_Data data in _pk.seatDataList)
				{
					if ( handIdxDic.ContainsKey(data.hand_idx) == false )
					{
						handIdxDic.Add(data.hand_idx, new List<PlayerEquity>());
					}
					handIdxDic[data.hand_idx].Add( new PlayerEquity(data.seat, data.winProb10k, EEquityType.None) );
				}

				// On a double-board club where only hand 0 arrived, hand 1 gets the same entries.
				// For example, hand 0 with seats 3 and 7 yields lists for hands 0 and 1, each with
				// seats 3 and 7. If hand 1 is already present, nothing is copied.
				if(tableInfo._club_data_info != null && tableInfo._club_data_info.double_board_yn == true)
				{
					if(handIdxDic.ContainsKey(0) == true && handIdxDic.ContainsKey(1) == false)
					{
						handIdxDic.Add(1, new List<PlayerEquity>());
						foreach(var it in handIdxDic[0])
						{
							handIdxDic[1].Add(it);
						}
					}
				}

				foreach(KeyValuePair<int, List<PlayerEquity>> kValue in handIdxDic)
				{
					List<PlayerEquity> equityList = kValue.Value;
					// Each hand's list is sorted separately before its seats are written, as in
					// BCard_INFO.
					TableCommonFuction.SortEquity(ref equityList);

					foreach(var equ in equityList)
					{
						SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(equ.seatIdx);
						if (seatInfo != null)
						{
							seatInfo.SetWinProb(kValue.Key, true, equ._equity, equ._type);
						}
					}
				}
				nhploGameTable.Draw_P_Win_Prob_INFO(_pk);

				return true;
			}
		}

		public class AII_Propose_CMD : GsCommand<P_AII_Propose_CMD>
		{
			/// <summary>
			/// Passes the packet to the game table's drawing method after the lookup and pause
			/// guard. No model state changes.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null!=gameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_AII_Propose_CMD(_pk);
				}
				return true;
			}
		}
		public class AII_Propose_CMD_INFO : GsCommand<P_AII_Propose_CMD_INFO>
		{
			/// <summary>
			/// Lookup and pause guard, then the packet goes to Draw_P_AII_Propose_CMD_INFO. Nothing
			/// else is stored.
			/// </summary>
			protected override bool RunCommand()
			{
				//-------------- default ----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------
				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null!=gameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_AII_Propose_CMD_INFO(_pk);
				}

				return true;
			}
		}
		public class AII_Propose_RES : GsCommand<P_AII_Propose_RES>
		{
			/// <summary>
			/// Lookup and pause guard, then the error code: true on no_error, and otherwise
			/// whatever HandleLocalize returns. Nothing is drawn.
			/// </summary>
			protected override bool RunCommand()
			{
				//-------------- default ----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				if ( _pk.err_cd == gs._e_err_t.no_error ||
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, -1, _gcKey) )
				{
					return true;
				}
				
				return false;
			}
		}
		public class AII_Propose_INFO : GsCommand<P_AII_Propose_INFO>
		{
			/// <summary>
			/// Lookup and pause guard, then Draw_P_AII_Propose_INFO receives the packet.
			/// </summary>
			protected override bool RunCommand()
			{
				//-------------- default ----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null!=gameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_AII_Propose_INFO(_pk);
				}

				return true;
			}
		}
		public class AII_Propose_Mandatory_INFO : GsCommand<P_AII_Propose_Mandatory_INFO>
		{
			/// <summary>
			/// Runs only the common lookup and pause guard. The packet changes nothing.
			/// </summary>
			protected override bool RunCommand()
			{
				//-------------- default ----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				return true;
			}
		}
		public class AII_Payout_INFO : GsCommand<P_AII_Payout_INFO>
		{
			/// <summary>
			/// Lookup and pause guard, then Draw_P_AII_Payout_INFO receives the packet. Stacks are
			/// not updated here.
			/// </summary>
			protected override bool RunCommand()
			{
				//-------------- default ----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null!=gameTable,"GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null!=gameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_AII_Payout_INFO(_pk);
				}

				return true;
			}
		}
		public class Time_Bank_Select_RES : GsCommand<P_Time_Bank_Select_RES>
		{
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo;
				GameTable gameTable;
				// TryGetGameTable is asked for a plain GameTable here. A non-NHPLO table therefore
				// passes this guard and is filtered only by the cast below.
				if (LazySingleton<TableInfoManager>.Instance.TryGetGameTable<GameTable>(_gcKey,
							out tableInfo, out gameTable) == false )
				{
					if (tableInfo == null)
					{
						return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
					}
					else
					{
						return HSDebug.ErrLog(GetType().Name, "gameTable is null(gckey:{0})", _gcKey);
					}
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}
				//-------------- end ----------

				NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
				// A table of any other type finishes with true and no drawing.
				if (nhploGameTable != null)
				{
					nhploGameTable.Draw_P_Time_Bank_Select_RES(_pk);
				}
				
				return true;
			}
		}

		public class Time_Bank_Start_INFO : GsCommand<P_Time_Bank_Start_INFO>
		{
			/// <summary>
			/// Starts the time-bank timer for another player's seat and draws it. For the local
			/// seat it returns true right away, before setting any timer or drawing. A seat the
			/// client does not know skips the timer but still reaches drawing.
			/// </summary>
			protected override bool RunCommand()
			{
				//-------------- default ----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}				
				//-------------- end ----------

				// 타이머 정리한다
				SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(_pk.seat);
				if (null != seatInfo)
				{
					if ( seatInfo.IsMySeat() == true )
					{
						return true;
					}
					else
					{
						// 타임뱅크 진행
						seatInfo.SetTimer(_e_time.turn_time_bank, _pk.timer);
					}
				}
				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null != gameTable, "GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null != gameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_Time_Bank_Start_INFO(_pk);
				}

				return true;
			}
		}

		public class Card_Squeeze_Start_CMD : GsCommand<P_Card_Squeeze_Start_CMD>
		{
			/// <summary>
			/// Lookup and pause guard, then Draw_P_Card_Squeeze_Start_CMD receives the packet. No
			/// model state changes.
			/// </summary>
			protected override bool RunCommand()
			{
				//------------ default -----------
				TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
				if (tableInfo == null)
				{
					return HSDebug.ErrLog(GetType().Name,"table info is null(gckey:{0})",_gcKey);
				}
				if (tableInfo.IsAppPause() == true)
				{
					return true;
				}				
				//-------------- end ----------

				GameTable gameTable = tableInfo.GetGameTable();
				HSDebug.IsTrue(null != gameTable, "GetGameTable", MethodBase.GetCurrentMethod().Name);
				if (null != gameTable)
				{
					NHPLOGameTable nhploGameTable = gameTable as NHPLOGameTable;
					nhploGameTable.Draw_P_Card_Squeeze_Start_CMD(_pk);
				}
				return true;
			}
		}
		#endregion
	}
}
