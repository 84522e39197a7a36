/*
 * Shows a player's tournament result. ShowPopup reads the game key, tournament number, reward
 * packet, game type, bounty mode and KYC flag from the popup parameters, and fills the three hand
 * displays. It then turns on one of the top, ranked or not-ranked result panels and sizes the
 * panel for the normal or bounty layout. It next passes the same reward packet through
 * ResDataInfo, which later reward and split packets also reach; only packets matching _gc_key
 * update the knockout counters and the inner prize panel. Closing may hand off to a KYC identity
 * prompt, and re-entry closes the popup first, then opens the re-entry popup.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.DataHelpers;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Localization;

using static RALVEREL.gcs_tco;
using hs_network;
using _e_bounty = RALVEREL.tour._e_bounty;
using static RALVEREL.gcs;

namespace RALVEREL
{
	public class TournamentPrizePopup : CenterHorizonPopupMonoBehaviour
	{
		[SerializeField]
		private TournamentPrizePanel _panel = null;
		[SerializeField]
		private RectTransform _panelRect = null;

		/// <summary>
		/// Supplies the panel height used for the normal layout; _styleBounty gives the height used
		/// for the bounty layout.
		/// </summary>
		[SerializeField]
		private Style _styleNormal = null;
		[SerializeField]
		private Style _styleBounty = null;

		[Header( "Result" )]
		[SerializeField]
		private TournamentPrizeResultPanel _topResult = null;
		[SerializeField]
		private TournamentPrizeResultPanel _rankedResult = null;
		/// <summary>
		/// Used whenever the reward carries no prize currency, whatever the rank.
		/// </summary>
		[SerializeField]
		private TournamentPrizeResultPanel _notRandedResult = null;

		[Header( "Buttons" )]
		[SerializeField]
		private Button _closeButton = null;
		[SerializeField]
		private Button _shareButton = null;
		[SerializeField]
		private Button _reentryButton = null;
		[SerializeField]
		private GameObject _share_btn_obj = null;
		[SerializeField]
		private GameObject _reentry_btn_obj = null;

		[Header( "Knock Out Player" )]
		[Space( 24 )]
		[SerializeField]
		private GameObject _kock_out_player_normal_obj = null;
		[SerializeField]
		private GameObject _kock_out_player_none_obj = null;
		[SerializeField]
		private Text _knock_out_player_count_text = null;
		[SerializeField]
		private Text _knock_out_player_count_none_text = null;
		/// <summary>
		/// Passed as the second format argument of the localized knockout text, after the count.
		/// </summary>
		[SerializeField]
		private float _knock_out_player_count_size = 22f;

		[Header( "Cards" )]
		[SerializeField]
		private TournamentPrize_Card_Hand _badCard = null;
		[SerializeField]
		private TournamentPrize_Card_Hand _bestCard = null;
		[SerializeField]
		private TournamentPrize_Card_Hand _lastCard = null;

		/// <summary>
		/// Identifies the game this popup belongs to; onGetGCKey reports it, and ResDataInfo drops
		/// packets carrying any other key.
		/// </summary>
		private long _gc_key = 0;
		/// <summary>
		/// Read only by the re-entry request.
		/// </summary>
		private int _tour_no = -1;
		private int _gc_index = -1;
		private int _total_reg_player = 0;
		private _e_game _game_type;
		/// <summary>
		/// Reward packet for the finished tournament; ShowPopup sets it before CardHandShow, which
		/// reads its hand list.
		/// </summary>
		private P_TGM_Reward_NOTI _data = null;
		private _e_bounty _bounty = _e_bounty.none;
		/// <summary>
		/// When set, a close by the player is followed by the identity-verification prompt.
		/// </summary>
		private bool _kyc_proof_of_identity_popup = false;

		public TournamentPrizePopup() : base( PopupController.PopupType.TournamentPrize )
		{

		}

		private enum _e_type : int
		{
			cards_2 = 0,
			cards_4 = 1,
			cards_5 = 2,
			cards_6 = 3,
			max = 4
		}

		[System.Serializable]
		public class Style
		{
			[SerializeField]
			public float PanelHeight = 0;
		}

		public override long onGetGCKey()
		{
			return _gc_key;
		}

		/// <summary>
		/// Buttons are wired once here rather than in ShowPopup, so showing the popup again does
		/// not stack listeners.
		/// </summary>
		protected override void Start()
		{
			base.Start();

			this._closeButton.onClick.AddListener( OnClickClose );
			this._shareButton.onClick.AddListener( OnClickShare );
			this._reentryButton.onClick.AddListener( OnClickReEntry );
		}

		public override bool ShowPopup()
		{
			base.ShowPopup();

			this._gc_key = this._vParam.GetLong( "gc_key" );
			this._tour_no = this._vParam.GetInt( "tour_no" );
			this._data = (P_TGM_Reward_NOTI)this._vParam.GetObject( "data" );
			this._gc_index = this._vParam.GetInt( "gc_index" );
			this._total_reg_player = this._vParam.GetInt( "total_reg_player" );
			this._game_type = (_e_game)this._vParam.GetObject( "game_type" );
			this._kyc_proof_of_identity_popup = this._vParam.GetBool( "kyc_proof_of_identity_popup" );
			this._bounty = (_e_bounty)this._vParam.GetObject( "bounty" );

			// Must follow the parameter reads above, since CardHandShow uses both _data and
			// _game_type.
			CardHandShow();

			// With no prize currency, the not-ranked panel is shown with a re-entry button when
			// re_entry_yn allows it and a share button otherwise. The bounty layout is used only
			// when the tournament has bounties and bounty_prize is positive; e.g. bounty mode with
			// bounty_prize 0 falls back to the normal height and passes _e_bounty.none to the
			// panel.
			if ( _e_currency.none == this._data.prize_currency_ty )
			{
				this._reentry_btn_obj.SetActive( this._data.re_entry_yn );
				this._share_btn_obj.SetActive( !this._data.re_entry_yn );

				this._topResult.SetActive( false );
				this._rankedResult.SetActive( false );
				this._notRandedResult.SetActive( true );
				if ( _e_bounty.none == this._bounty
					|| 0 >= this._data.bounty_prize )
				{
					UIUtil.SetSizeDeltaY( this._panelRect, this._styleNormal.PanelHeight );
					this._notRandedResult.UpdateUI( this._data, this._total_reg_player, _e_bounty.none );
				}
				else
				{
					UIUtil.SetSizeDeltaY( this._panelRect, this._styleBounty.PanelHeight );
					this._notRandedResult.UpdateUI( this._data, this._total_reg_player, this._bounty );
				}
			}
			else if ( 1 != this._data.rank )
			{
				this._reentry_btn_obj.SetActive( false );
				this._share_btn_obj.SetActive( true );

				this._topResult.SetActive( false );
				this._rankedResult.SetActive( true );
				this._notRandedResult.SetActive( false );

				if ( _e_bounty.none == this._bounty )
					UIUtil.SetSizeDeltaY( this._panelRect, this._styleNormal.PanelHeight );
				else
					UIUtil.SetSizeDeltaY( this._panelRect, this._styleBounty.PanelHeight );

				this._rankedResult.UpdateUI( this._data, this._total_reg_player, this._bounty );
			}
			else
			{
				this._reentry_btn_obj.SetActive( false );
				this._share_btn_obj.SetActive( true );

				this._topResult.SetActive( true );
				this._rankedResult.SetActive( false );
				this._notRandedResult.SetActive( false );

				if ( _e_bounty.none == this._bounty )
					UIUtil.SetSizeDeltaY( this._panelRect, this._styleNormal.PanelHeight );
				else
					UIUtil.SetSizeDeltaY( this._panelRect, this._styleBounty.PanelHeight );

				this._topResult.UpdateUI( this._data, this._total_reg_player, this._bounty );
			}
			
			// The inner panel is initialised before the reward packet is pushed into it by
			// ResDataInfo below.
			this._panel.Init( 0 );

			// Reuses the packet path, so the initial reward fills the knockout counts the same way
			// a later packet would.
			this.ResDataInfo( this._data, _gc_key );

			return true;
		}

		/// <summary>
		/// Base handling runs for every packet, even one for another game. Past the key check, both
		/// the full reward notice and its split variant carry a knockout list and split data, so
		/// either one updates the counters; packets of any type are then forwarded to _panel.
		/// </summary>
		public override void ResDataInfo( pk_encoder pk, long gcKey )
		{
			base.ResDataInfo( pk, gcKey );

			if ( _gc_key != gcKey )
				return;

			if( pk is P_TGM_Reward_NOTI )
			{
				P_TGM_Reward_NOTI tmp = (P_TGM_Reward_NOTI)pk;
				KnockoutData( tmp.knock_out_list, tmp.split_data );
			}
			else if( pk is P_TGM_Reward_NOTI_SPLIT )
			{
				P_TGM_Reward_NOTI_SPLIT tmp = (P_TGM_Reward_NOTI_SPLIT)pk;
				KnockoutData( tmp.knock_out_list, tmp.split_data );
			}

			this._panel.ResDataInfo( pk );
		}

		/// <summary>
		/// All three hands share one card count and the card category derived from _game_type.
		/// </summary>
		private void SetHandCards( int cardCount, ref List<ushort> bad_card_, ref List<ushort> best_card_, ref List<ushort> last_card_ )
		{
			CardDefine.Category category = CardDefine.ToCategory( _game_type );
			_badCard.SetCardHand( cardCount, bad_card_, category );
			_bestCard.SetCardHand( cardCount, best_card_, category );
			_lastCard.SetCardHand( cardCount, last_card_, category );
		}

		/// <summary>
		/// Picks the bad-beat, best and last hands from the reward's hand list. If a type appears
		/// more than once, the later entry wins; a missing type stays an empty list, which the hand
		/// view draws as card backs. The card count is 4, 5 or 6 for the matching Omaha variants,
		/// including HL, and 2 for any other game.
		/// </summary>
		public void CardHandShow()
		{
			List<ushort> bad_card_ = new List<ushort>();
			List<ushort> best_card_ = new List<ushort>();
			List<ushort> last_card_ = new List<ushort>();

			for( int i = 0; i < _data.hand_list.Count; i++ )
			{
				if( _data.hand_list[i].hand_ty == _e_mtt_result_hand.bad_beat )
					bad_card_ = _data.hand_list[i].pcards;
				if ( _data.hand_list[i].hand_ty == _e_mtt_result_hand.best )
					best_card_ = _data.hand_list[i].pcards;
				if ( _data.hand_list[i].hand_ty == _e_mtt_result_hand.last )
					last_card_ = _data.hand_list[i].pcards;
			}

			if ( _e_game.Omaha4 == _game_type
				|| _e_game.Omaha4HL == _game_type)
				SetHandCards( 4, ref bad_card_, ref best_card_, ref last_card_ );
			else if( _e_game.Omaha5 == _game_type
				|| _e_game.Omaha5HL == _game_type )
				SetHandCards( 5, ref bad_card_, ref best_card_, ref last_card_ );
			else if( _e_game.Omaha6 == _game_type
				|| _e_game.Omaha6HL == _game_type )
				SetHandCards( 6, ref bad_card_, ref best_card_, ref last_card_ );
			else
				SetHandCards( 2, ref bad_card_, ref best_card_, ref last_card_ );
		}

		/// <summary>
		/// A null knockout list leaves the counters untouched. The normal block shows when
		/// sent_total_cnt is above zero and the none block shows otherwise. Both texts get the same
		/// formatted string.
		/// </summary>
		private void KnockoutData( List<P_TG_Knock_Out_User_Data> knock_out_list_, P_Split split_data_ )
		{
			if( null == knock_out_list_ )
				return;

			_kock_out_player_normal_obj.SetActive( 0 < split_data_.sent_total_cnt );
			_kock_out_player_none_obj.SetActive( 0 >= split_data_.sent_total_cnt );

			_knock_out_player_count_text.text = string.Format(
				LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey( "tournament_knock_out_count_text_v2" ).ParceNewLine(),
				GlobalFunction.DisplayNumerical( split_data_.sent_total_cnt ),
				_knock_out_player_count_size );

			_knock_out_player_count_none_text.text = string.Format(
				LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey( "tournament_knock_out_count_text_v2" ).ParceNewLine(),
				GlobalFunction.DisplayNumerical( split_data_.sent_total_cnt ),
				_knock_out_player_count_size );
		}

		/// <summary>
		/// An automatic close request is ignored, so the result stays up until the player closes
		/// it. After a real close, a pending KYC prompt is sent as a notice to the other process in
		/// a multi-process app, or added through PopupManager in this one.
		/// </summary>
		public override void ClosePopup( bool auto_close_ = false )
		{
			if( auto_close_ )
				return;

			base.ClosePopup( auto_close_ );
			if (this._kyc_proof_of_identity_popup)
			{
				if( App.IsMultiProcess() )
				{
					MultiProcessHelper.SendGMC_Notice( _e_local_gmc_notice.kyc_proof_of_identity_popup );
				}
				else
				{
					FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddKYCVerifyYourIdentity();
				}
			}
		}

		/// <summary>
		/// For a public game that IsNoUseSession reports true for, the table itself is closed along
		/// with the popup; the step is skipped if there is no table info or no table.
		/// </summary>
		public override void OnClickClose()
		{
			TableInfo info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey( _gc_key );
			if( null != info )
			{
				if( info.IsNoUseSession() && info.Public_game_yn )
				{
					GameTable table = info.GetGameTable();
					if( null != table )
					{
						table.CloseTable();
					}
				}
			}

			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot( SoundService._e_effect.buttun_click );
			this.ClosePopup();
		}

		/// <summary>
		/// Shares the tournament name together with the signed-in account's user id and nickname.
		/// </summary>
		public void OnClickShare()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot( SoundService._e_effect.buttun_click );
			DLinkFunction.ShareTournamentResult( FSMonoSingleton<AccountManager>.Instance.GetUserID(), this._data.tournament_name, FSMonoSingleton<AccountManager>.Instance.GetNickName() );
		}

		/// <summary>
		/// The popup closes first, which runs any KYC hand-off. The re-entry popup is then
		/// requested for this club, tournament and game key.
		/// </summary>
		public void OnClickReEntry()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot( SoundService._e_effect.buttun_click );
			this.ClosePopup();
			FSMonoSingleton<PopupManager>.Instance.ShowTournamentReentry( this._data.club_no, this._tour_no, this._gc_key, this._data.tournament_name );
		}
	}
}
