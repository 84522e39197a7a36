/*
 * Fills one result card from a reward packet: the local player's avatar and rank, the prize area,
 * an optional link to a follow-on tournament, and the tournament title, date and play time.
 * UpdateUI decides the prize area in layers: bounty mode or not, then prize currency or none. For
 * bounty mode with no currency, it also checks whether bounty_prize is positive. A single target
 * tournament then overrides the whole prize area. The packet is kept so that the target button can
 * open that tournament later.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

using static RALVEREL.gcs_tco;
using System;
using _e_bounty = RALVEREL.tour._e_bounty;

namespace RALVEREL
{
	public class TournamentPrizeResultPanel : UIMonoBehaviour
	{
		[Header( "Player" )]
		[SerializeField]
		private UIAvatar _uiAvatar = null;
		[SerializeField]
		private Text _rankText = null;
		[SerializeField]
		private Text _rankTotalText = null;

		[Header( "Prize" )]
		[SerializeField]
		private GameObject _prizeObj = null;
		[SerializeField]
		private GameObject _noPrizeObj = null;
		[SerializeField]
		private GGMultiCurrency3 _prize = null;

		[Header( "Target" )]
		[SerializeField]
		private GameObject _targetObj = null;
		[SerializeField]
		private Text _targetText = null;
		[SerializeField]
		private Text _targetDescText = null;
		[SerializeField]
		private Button _targetButton = null;

		[Header( "Prize - Bounty" )]
		[SerializeField]
		private GameObject _bountyObj = null;
		[SerializeField]
		private Text _bountyRegularText = null;
		[SerializeField]
		private Text _bountyPrizeText = null;

		[Header( "Tour Info" )]
		[SerializeField]
		private Text _tourTitleText = null;
		[SerializeField]
		private Text _tourDateText = null;
		[SerializeField]
		private Text _tourTimeText = null;

		/// <summary>
		/// Set by UpdateUI; OnClickTargetTournament reads target_tour[0] from it.
		/// </summary>
		private P_TGM_Reward_NOTI _rewardNoti = null;

		private void Start()
		{
			_targetButton.onClick.AddListener( OnClickTargetTournament );
		}

		public void UpdateUI( P_TGM_Reward_NOTI data, int totalRegPlayer, _e_bounty bounty )
		{
			this._rewardNoti = data;

			// The avatar shows the signed-in account, not data from the packet.
			if( Util.UnityObjectExtensions.IsAssigned( this._uiAvatar ) )
			{
				this._uiAvatar.SetAvatar( FSMonoSingleton<AccountManager>.Instance.GetNickName(), FSMonoSingleton<AccountManager>.Instance.GetImageName(), FSMonoSingleton<AccountManager>.Instance.get_membership() );

				this._uiAvatar.SetFlag( FSMonoSingleton<AccountManager>.Instance.GetSignUpCountryCode() );
			}

			// Rank 0 shows as "-"; e.g. rank 3 with 120 registered players gives "3" over "/120".
			this._rankText.text = data.rank == 0 ? "-" : GlobalFunction.DisplayNumerical( data.rank );
			this._rankTotalText.text = "/" + GlobalFunction.DisplayNumerical( totalRegPlayer );

			if ( _e_bounty.none == bounty)
			{
				this._bountyObj.SetActive( false );

				// The prize object is turned on, but the currency widget stays hidden for
				// auto_tour_register prizes. The icon is white when GetCurrencyType returns 0 and
				// gold otherwise.
				if ( _e_currency.none != data.prize_currency_ty )
				{
					if( Util.UnityObjectExtensions.IsAssigned( this._prizeObj ) )
					{
						this._prizeObj.SetActive( true );
					}
					this._prize.SetActive( _e_currency.auto_tour_register != data.prize_currency_ty );
					this._noPrizeObj.SetActive( false );

					string prizeAmount = GlobalTourManager.IngamePrizeString( data.prize_currency_ty, data.club_no, data.prize_name, data.prize_amount );
					string iconColor = GlobalTourManager.GetCurrencyType( data.prize_currency_ty ) == 0 ? "#FFFFFF" : "#D7AA3E";
					this._prize.SetNormalCurrency( data.prize_currency_ty, prizeAmount ).ColorOverride( new GGMultiCurrency3.ColorOverride { Text = "#FFF043", Icon = iconColor } );
				}
				else
				{
					if( Util.UnityObjectExtensions.IsAssigned( this._prizeObj ) )
					{
						this._prizeObj.SetActive( false );
					}
					this._prize.SetActive( false );
					this._noPrizeObj.SetActive( true );
				}
			}
			else
			{
				this._bountyObj.SetActive( true );

				if( _e_currency.none != data.prize_currency_ty )
				{
					if( Util.UnityObjectExtensions.IsAssigned( this._prizeObj ) )
					{
						this._prizeObj.SetActive( true );
					}
					this._prize.SetActive( _e_currency.auto_tour_register != data.prize_currency_ty );
					this._noPrizeObj.SetActive( false );

					// The headline amount is the regular prize plus the bounty; e.g. prize_amount
					// 500 and bounty_prize 200 show 700, with 500 and 200 on the breakdown lines.
					string prizeAmount = GlobalTourManager.IngamePrizeString( data.prize_currency_ty, data.club_no, data.prize_name, data.prize_amount + data.bounty_prize );
					string iconColor = GlobalTourManager.GetCurrencyType( data.prize_currency_ty ) == 0 ? "#FFFFFF" : "#D7AA3E";
					this._prize.SetNormalCurrency( data.prize_currency_ty, prizeAmount ).ColorOverride( new GGMultiCurrency3.ColorOverride { Text = "#FFF043", Icon = iconColor } );

					// For auto_tour_register, the regular-prize row (the text's parent) is hidden
					// instead of filled.
					if( data.prize_currency_ty != _e_currency.auto_tour_register )
					{
						this._bountyRegularText.text = data.prize_amount > 0 ? GlobalFunction.DisplayCash( data.club_no, data.prize_amount ) : "-";
					}
					else
					{
						this._bountyRegularText.transform.parent.gameObject.SetActive( false );
					}

					this._bountyPrizeText.text = data.bounty_prize > 0 ? GlobalFunction.DisplayCash( data.club_no, data.bounty_prize ) : "-";
				}
				else
				{
					// With no prize currency, a positive bounty alone still fills the prize area.
					// The amount is formatted as club chips from bounty_prize, and the regular
					// line shows "-".
					if( 0 < data.bounty_prize )
					{
						if( Util.UnityObjectExtensions.IsAssigned( this._prizeObj ) )
						{
							this._prizeObj.SetActive( true );
						}
						this._prize.SetActive( true );
						this._noPrizeObj.SetActive( false );

						string prizeAmount = GlobalTourManager.IngamePrizeString( _e_currency.club_chip, data.club_no, data.prize_name, data.bounty_prize );
						string iconColor = GlobalTourManager.GetCurrencyType( data.prize_currency_ty ) == 0 ? "#FFFFFF" : "#D7AA3E";
						this._prize.SetNormalCurrency( data.prize_currency_ty, prizeAmount ).ColorOverride( new GGMultiCurrency3.ColorOverride { Text = "#FFF043", Icon = iconColor } );

						this._bountyRegularText.text = "-";
						this._bountyPrizeText.text = data.bounty_prize > 0 ? GlobalFunction.DisplayCash( data.club_no, data.bounty_prize ) : "-";
					}
					else
					{
						if( Util.UnityObjectExtensions.IsAssigned( this._prizeObj ) )
						{
							this._prizeObj.SetActive( false );
						}
						this._prize.SetActive( false );
						this._noPrizeObj.SetActive( true );

						this._bountyRegularText.text = "-";
						this._bountyPrizeText.text = "-";
					}
				}
			}

			// Exactly one target tournament replaces the prize area with the target link, even
			// after the branches above turned the prize on; zero or several targets hide the link.
			// The description key depends on whether auto registration into that tournament
			// succeeded.
			if( null != data.target_tour
				 && 1 == data.target_tour.Count )
			{
				if( Util.UnityObjectExtensions.IsAssigned( this._prizeObj ) )
				{
					this._prizeObj.SetActive( false );
				}
				this._prize.SetActive( false );
				this._noPrizeObj.SetActive( false );

				this._targetObj.SetActive( true );

				// GetComponentInParent also checks the object itself, so the ellipsis is measured
				// against _targetText's own Text.
				this._targetText.text = UIUtil.GetTextWithEllipsis_NoBestFit( this._targetText.GetComponentInParent<Text>(), data.target_tour[0].name, "..." );
				this._targetText.gameObject.SetActive( true );

				_targetDescText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey( data.success_of_auto_tour_register ? "msg_multi_day_mtt_result" : "msg_multi_qulifier" ).ParceNewLine();
			}
			else
			{
				this._targetObj.SetActive( false );
			}

			UIUtil.SetTextWithEllipsis( this._tourTitleText, data.tournament_name );
			// The date is the current moment converted to server time, not a time taken from the
			// packet.
			this._tourDateText.text = GlobalTimeManager.GetTimeStringTournamentResultDate( GlobalTimeManager.ToSVTime( System.DateTime.Now ) );
			this._tourTimeText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey( "label_play_time" ) + " <color=#f8d090>" + GlobalTimeManager.GetTimeStringHour( data.play_seconds ) + "</color>";
		}

		/// <summary>
		/// In a multi-game app, the lobby request goes to the other process and nothing is closed
		/// here. Otherwise, the multi-table and tournament information popups are closed before the
		/// MTT information popup opens for the target.
		/// </summary>
		private void OnClickTargetTournament()
		{
			if( App.IsMultiGame() )
			{
				MultiProcessHelper.SendShowLobby( _rewardNoti.club_no, _rewardNoti.target_tour[ 0 ].tour_no, _rewardNoti.target_tour[ 0 ].name, _rewardNoti.target_tour[ 0 ].time_start, _rewardNoti.target_tour[ 0 ].si_no );
				return;
			}

			FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup( PopupController.PopupType.InGameMultiTable, false );
			FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup( PopupController.PopupType.Tournament_Infomation, false );
			FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Club( -1L, _rewardNoti.club_no, _rewardNoti.target_tour[ 0 ].tour_no, _rewardNoti.target_tour[ 0 ].name, _rewardNoti.target_tour[ 0 ].time_start, _rewardNoti.target_tour[ 0 ].si_no, -1, false );
		}
	}
}
