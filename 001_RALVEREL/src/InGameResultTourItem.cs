/*
 * Fills one row of a tournament result list: the rank medal or ordinal, avatar and flag, nickname
 * with re-entry number, player ID, union club name and prize text. When the model or its data is
 * null, only the nickname, ID, prize and club texts are blanked. The prize text depends on the
 * bounty flag, the multi-day step, the satellite target title and the prize amount. From these it
 * picks between an entry-to label, a qualifier label, chip amounts and cash amounts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// 게임결과 상세 tour item
    /// </summary>
    public class InGameResultTourItem : MonoBehaviour
    {
        [SerializeField] private UnityEngine.UI.Image _rankImg;
        [SerializeField] private UnityEngine.UI.Text _rankText;
        [SerializeField] private UIAvatar _avatarUi;
        [SerializeField] private UnityEngine.UI.Text _nicknameText;
        [SerializeField] private UnityEngine.UI.Text _userIDText;
        /// <summary>
        /// CE Club이름
        /// </summary>
        [SerializeField] private UnityEngine.UI.Text _clubInfoText;
        [SerializeField] private UnityEngine.UI.Text _prizeText;
        [SerializeField] private UnityEngine.UI.Text _prizeBountyText;
        [SerializeField] private UnityEngine.UI.Text _prizeTargetTourText;

        public void SetDisp(InGameResultTourScroll.ModelData modelData)
        {
            // 아무런 데이터도 들어오지 않았다면.
            if (modelData == null || modelData.data == null)
            {
                _nicknameText.text = string.Empty;
                _userIDText.text = string.Empty;
                _prizeText.text = string.Empty;
                _clubInfoText.text = string.Empty;
            }
            else
            {
                var clubNo = modelData.clubNo;
                var data = modelData.data;

                // Ranks 1 to 3 get their own medal sprite and an empty rank text. Any other rank
                // uses the out-of-range sprite plus the ordinal text from GetRankOrdinalName.
                switch (data.rank)
                {
                    case 1:
                        _rankImg.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "telrenia_medal_rank_1");
                        _rankText.text = string.Empty;
                        break;
                    case 2:
                        _rankImg.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "telrenia_medal_rank_2");
                        _rankText.text = string.Empty;
                        break;
                    case 3:
                        _rankImg.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "telrenia_medal_rank_3");
                        _rankText.text = string.Empty;
                        break;
                    default:
                        _rankImg.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "telrenia_medal_rank_Outof");
                        _rankText.text = GlobalFunction.GetRankOrdinalName(data.rank);
                        break;
                }

                var userData = data.ud;
                // The avatar and flag are set only when an avatar component is assigned. The text
                // fields are used without such a check.
                if (_avatarUi != null)
                {
                    //아바타 표기
                    _avatarUi.SetAvatar(userData.nickname, userData.user_img, userData.user_membership);

                    //플래그 표기
                    _avatarUi.SetFlag(userData.country_code);
                }

                // The nickname is combined with entry_no through GetReEntryInfo.
                _nicknameText.text = GlobalFunction.GetReEntryInfo(userData.nickname, data.entry_no);

                var playerIDString = GlobalFunction.GetClubIDString(userData.user_id);

                //player ID 표기
                _userIDText.text = playerIDString;
                //club명 ce만표기
                UIUtil.SetTextWithEllipsis_NoBestFit(_clubInfoText, data.club_name);
                // The club name text is set for every row, but its parent object is shown only for
                // union games.
                _clubInfoText.transform.parent.gameObject.SetActive(modelData.isUnionGame);
                // Both extra prize texts start hidden. Only the plain bounty branch shows the
                // bounty breakdown again. The target-tour text is used only to measure the
                // ellipsis of the satellite title.
                _prizeBountyText.gameObject.SetActive(false);
                _prizeTargetTourText.gameObject.SetActive(false);

                // In bounty rows this test reads the panel's multi-day step from the model, while
                // the non-bounty branch reads multiday_next_step from the row data. When it
                // passes, the row shows the next step, the prize in chips with stack_bounty cash
                // in parentheses, and bounty_prize on its own line.
                if (modelData.isBounty)
                {
                    //멀티데이 다음 단계가 있고 다음 단계 signup이 표기 된다면
                    if ((modelData.multiDay != tour._e_multiday_step.none) && !string.IsNullOrWhiteSpace(data.satellite_top_title))
                    {
                        _prizeText.text = $"<color=#c1c4ca><size=22>{string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_entry_to"), $"</size></color><b>{data.multiday_next_step.ConvertString()}")}</b>\n" +
                            GlobalFunction.DisplayGameChip(true, clubNo, (data.prize)) + "(" + GlobalFunction.DisplayCash(clubNo, data.stack_bounty) + ")\n" +
                            GlobalFunction.DisplayCash(clubNo, data.bounty_prize);
                    }
                    //위과정이 아니라면
                    else
                    {
                        // The bold total is prize plus bounty_prize. For example, 100 and 50 show
                        // 150, with (100 + 50) in the breakdown text.
                        _prizeText.text = $"<b>{GlobalFunction.DisplayCash(clubNo, data.prize + data.bounty_prize)}</b>";

                        _prizeBountyText.text = $"({GlobalFunction.DisplayCash(clubNo, data.prize)} + {GlobalFunction.DisplayCash(clubNo, data.bounty_prize)})";
                        _prizeBountyText.gameObject.SetActive(true);
                    }
                }
                else
                {
                    //prize가 0이면 -
                    if (data.prize == 0)
                        _prizeText.text = "-";
                    else if (!string.IsNullOrWhiteSpace(data.satellite_top_title))
                    {
                        //최종 단
                        if (tour._e_multiday_step.none == data.multiday_next_step)
                        {
                            // This branch covers a satellite title with no next step. The title is
                            // cut to fit _prizeTargetTourText and shown under the entry-to label.
                            var txt = UIUtil.GetTextWithEllipsis_NoBestFit(_prizeTargetTourText, data.satellite_top_title);
                            _prizeText.text = $"<color=#c1c4ca><size=22>{string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_entry_to"), $"</size></color>\n<b>{txt}")}</b>";
                        }
                        //다음 라운드 게임한테 Entry
                        else
                        {
                            // This branch covers a satellite title with a further step: it shows
                            // the step name after the entry-to label and the prize in game chips.
                            // A prize of 0 never reaches here, because the dash is chosen first.
                            _prizeText.text = $"<color=#c1c4ca><size=22>{string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_entry_to"), $"</size></color><b>{data.multiday_next_step.ConvertString()}")}</b>\n" +
                                GlobalFunction.DisplayGameChip(true, clubNo, (data.prize));
                        }
                    }
                    
                    //다음 게임으로 가기 위한 Qualifier
                    else if(tour._e_multiday_step.none != data.multiday_next_step)
                    {                        
                        // With no satellite title but a next step, the row shows the qualifier
                        // label and the prize in chips. With neither, the prize is shown as bold
                        // cash.
                        _prizeText.text = $"<color=#c1c4ca><size=22>{LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_multi_qualifier")}</size></color>\n<b>{GlobalFunction.DisplayGameChip(true, clubNo, (data.prize))}</b>";
                    }
                    //최종 단계
                    else
                        _prizeText.text = $"<b>{GlobalFunction.DisplayCash(clubNo, (data.prize))}</b>";
                }
            }
        }
    }
}
