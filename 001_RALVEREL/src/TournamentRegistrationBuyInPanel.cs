/*
 * Shows the buy-in confirmation for a tournament registration. Init sets the club and tournament
 * name, and a later registration-before response fills in the cost and balance. That response also
 * picks the info message and enables Confirm only when the balance covers the cost.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

using hs_network;

namespace RALVEREL
{
	public class TournamentRegistrationBuyInPanel : BasePanel
	{
		[SerializeField]
		private Button _confirmButton = null;
		[SerializeField]
		private Text _nameText = null;
		[SerializeField]
		private Text _buyinText = null;
		[SerializeField]
		private Text _availableBalanceText = null;
		[SerializeField]
		private GameObject[] _infoMsgsObj = null; // 0 : enterable / 1 : insufficient

		private lcs_mtt.P_MTT_Registration_Before_RES _pk = null;

		public void Init( int clubId, string tourName )
		{
			base.Init(clubId);

			if( Util.UnityObjectExtensions.IsAssigned( this._nameText ) )
			{
				UIUtil.SetTextWithEllipsis( this._nameText, tourName );
			}
		}

		public override void ResDataInfo( pk_encoder pk )
		{
			base.ResDataInfo( pk );

			if ( pk is lcs_mtt.P_MTT_Registration_Before_RES )
			{
				ResRegistrationBefore( (lcs_mtt.P_MTT_Registration_Before_RES)pk );
			}
		}

		private void ResRegistrationBefore( lcs_mtt.P_MTT_Registration_Before_RES res )
		{
			this._pk = res;

			// Full cost to the player; e.g. buy-in 100, fee 10 and bounty chip 50 give 160, so a
			// balance of 150 is insufficient. A cost of zero or less shows the freeroll label.
			long playerCost = this._pk.buyin + this._pk.fee + this._pk.bounty_chip;

			if (Util.UnityObjectExtensions.IsAssigned(this._buyinText))
			{
				this._buyinText.text = (playerCost <= 0L) ? string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_freeroll")) : GlobalFunction.DisplayCash(this._pk.club_no, playerCost);
			}

			if (Util.UnityObjectExtensions.IsAssigned(this._availableBalanceText))
			{
				this._availableBalanceText.text = GlobalFunction.DisplayCash(this._pk.club_no, this._pk.club_balance);
			}

			bool insufficient = this._pk.club_balance < playerCost;

			// When messages exist, both slots 0 and 1 are used, so the array needs at least two
			// entries.
			if ( 0 < this._infoMsgsObj.Length )
			{
				if ( false == insufficient )
				{
					// The enterable message is hidden for a non-zero club_no with an SNG si_no,
					// and shown otherwise.
					if( 0 != this._pk.club_no && ModuleGameType.IsSng( this._pk.si_no ) )
						this._infoMsgsObj[ 0 ].SetActive( false );
					else
						this._infoMsgsObj[ 0 ].SetActive( true );

					this._infoMsgsObj[ 1 ].SetActive( false );
				}
				else
				{
					this._infoMsgsObj[ 0 ].SetActive( false );
					this._infoMsgsObj[ 1 ].SetActive( true );
				}
			}

			if (Util.UnityObjectExtensions.IsAssigned(this._confirmButton))
			{
				this._confirmButton.interactable = !insufficient;
			}
		}
	}
}
