/*
 * Fills one row of the ticket list from a P_My_Ticket record. Four image names switch the row to
 * the second layout, where only the expiry text, title colours and a "ggi_" atlas sprite are set
 * before returning. Every other name uses the first layout: colours come from fixed defaults for
 * "ticketg" or from the CSV ticket colour table, the sprite comes from the asset bundle with an
 * atlas fallback, and an eligibility line is built from the satellite stage or the membership
 * level.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;
using RALVEREL.tour;

namespace RALVEREL
{
    public class MyTicket_List_Item : MonoBehaviour
    {
        #region 멤버
        [SerializeField]
        GameObject _before_ticket_obj;
        [SerializeField]
        GameObject _after_ticket_obj;

        // 기존의 디자인
        [SerializeField]
        Text _ticket_expire_text;
        [SerializeField]
        Image _ticket_type_image;
        [SerializeField]
        Text _ticket_eligibilly_text;
        [SerializeField]
        Text _ticket_expire_title_text;
        [SerializeField]
        Text _ticket_eligibilly_title_text;

        // 변경된 디자인
        [SerializeField]
        Text _after_ticket_expire_text;
        [SerializeField]
        Image _after_ticket_type_image;
        [SerializeField]
        Text _after_ticket_expire_title_text;
        [SerializeField]
        Text _after_ticket_eligibilly_title_text;
        #endregion

        #region Public Methods
        public void SetDisp(lcs.P_My_Ticket data_)
        {
            // Null data leaves the row unchanged.
            if(data_ == null)
            {
                return;
            }

            // 티켓의 국기와 필요한 스테이지가 추가되면서, 스프라이트 아틀라스 메니저의 해당 국기 이미지가 없는 현상으로 인하여
            // 예외처리를 진행합니다. (BMM-1222)
            if (data_.ticket_img.ToString() == "ticketg2" ||
                data_.ticket_img.ToString() == "ticketg1" ||
                data_.ticket_img.ToString() == "ticketgf" ||
                data_.ticket_img.ToString() == "ticketga")
            {
                // The atlas sprite name is the image name with a "ggi_" prefix, e.g. "ticketg1"
                // becomes "ggi_ticketg1".
                string imgName = data_.ticket_img.ToString();
                if (data_.ticket_img.ToString() == "ticketg2")
                    imgName = "ggi_ticketg2";
                else if (data_.ticket_img.ToString() == "ticketg1")
                    imgName = "ggi_ticketg1";
                else if (data_.ticket_img.ToString() == "ticketgf")
                    imgName = "ggi_ticketgf";
                else if (data_.ticket_img.ToString() == "ticketga")
                    imgName = "ggi_ticketga";

                // Each path sets both layout objects, so a recycled row never keeps the other
                // layout active.
                _before_ticket_obj.SetActive(false);
                _after_ticket_obj.SetActive(true);
                // An expire value of 0 shows the unlimited label instead of a date; any other
                // value goes through GlobalTimeManager.GetTimeString_monthDD_hhmm.
                if (data_.expire == 0)
                {
                    _after_ticket_expire_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_rebuy_unlimit");
                }
                else
                {
                    _after_ticket_expire_text.text = GlobalTimeManager.GetTimeString_monthDD_hhmm(data_.expire);
                }

                // Only ticketg2, ticketgf and ticketga have their own colours; ticketg1 falls
                // through to the else branch and gets the ticketg colours.
                if (data_.ticket_img.ToString() == "ticketg2")
                {
                    _after_ticket_expire_title_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETG2_ITEM_TITLE_TEXT_COLOR);
                    _after_ticket_eligibilly_title_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETG2_ITEM_TITLE_TEXT_COLOR);
                    _after_ticket_expire_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETG2_ITEM_CONTENT_TEXT_COLOR);
                }
                else if (data_.ticket_img.ToString() == "ticketgf")
                {
                    _after_ticket_expire_title_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETGF_ITEM_TITLE_TEXT_COLOR);
                    _after_ticket_eligibilly_title_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETGF_ITEM_TITLE_TEXT_COLOR);
                    _after_ticket_expire_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETGF_ITEM_CONTENT_TEXT_COLOR);
                }
                else if (data_.ticket_img.ToString() == "ticketga")
                {
                    _after_ticket_expire_title_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETGA_ITEM_TITLE_TEXT_COLOR);
                    _after_ticket_eligibilly_title_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETGA_ITEM_TITLE_TEXT_COLOR);
                    _after_ticket_expire_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETGA_ITEM_CONTENT_TEXT_COLOR);
                }
                else
                {
                    _after_ticket_expire_title_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETG_ITEM_TITLE_TEXT_COLOR);
                    _after_ticket_eligibilly_title_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETG_ITEM_TITLE_TEXT_COLOR);
                    _after_ticket_expire_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETG_ITEM_CONTENT_TEXT_COLOR);
                }

                // The eligibility text and the first layout's fields are not touched on this path.
                _after_ticket_type_image.sprite = SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("Load", imgName);
                return;
            }

            _before_ticket_obj.SetActive(true);
            _after_ticket_obj.SetActive(false);
            if (data_.expire == 0)
            {
                _ticket_expire_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_rebuy_unlimit");
            }
            else
            {
                _ticket_expire_text.text = GlobalTimeManager.GetTimeString_monthDD_hhmm(data_.expire);
            }
            // Atlas fallback sprite name, used when the asset bundle lookup returns null; it
            // becomes "ggi_ticketg" only for "ticketg".
            string ticket_back_name = "ggi_ticket0";

            if (string.Equals("ticketg", data_.ticket_img))
            {
                ticket_back_name = "ggi_ticketg";
                _ticket_expire_title_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETG_ITEM_TITLE_TEXT_COLOR);
                _ticket_eligibilly_title_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETG_ITEM_TITLE_TEXT_COLOR);
                _ticket_expire_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETG_ITEM_CONTENT_TEXT_COLOR);
                _ticket_eligibilly_text.color = GlobalFunction.GetColor(Theme.Color.DEFAULT_TICKETG_ITEM_CONTENT_TEXT_COLOR);

            }
            else
            {
                // Each colour comes from the table entry for this image name, with the matching
                // theme colour passed to GetOrDefault as the default.
                CsvColorsTable<TicketColors> ticket_colors = Theme.CsvColor.Ticket;
                _ticket_expire_title_text.color = ticket_colors.Get(data_.ticket_img).ExpireTitleText.GetOrDefault(Theme.Color.DEFAULT_TICKET_ITEM_TITLE_TEXT_COLOR);
                _ticket_eligibilly_title_text.color = ticket_colors.Get(data_.ticket_img).EligibilityTitleText.GetOrDefault(Theme.Color.DEFAULT_TICKET_ITEM_TITLE_TEXT_COLOR);
                _ticket_expire_text.color = ticket_colors.Get(data_.ticket_img).ExpireContentText.GetOrDefault(Theme.Color.DEFAULT_TICKET_ITEM_CONTENT_TEXT_COLOR);
                _ticket_eligibilly_text.color = ticket_colors.Get(data_.ticket_img).EligibilityContentText.GetOrDefault(Theme.Color.DEFAULT_TICKET_ITEM_CONTENT_TEXT_COLOR);
            }

            // The bundle lookup gets the image name and "ticket_" plus that name, e.g.
            // "ticket_ticket0" for "ticket0"; a null result falls back to the atlas sprite chosen
            // above.
            Sprite asset_bundle_sprite = SpriteAtlasUGUIManager.Instance.GetAssetBundleSprite(data_.ticket_img, "ticket_" + data_.ticket_img);
            _ticket_type_image.sprite = asset_bundle_sprite != null ? asset_bundle_sprite : SpriteAtlasUGUIManager.Instance.GetNAtlasSprite("Load", ticket_back_name);

            // Stays empty when no branch matches, e.g. no satellite stage with a membership other
            // than standard or platinum.
            string stage = "";

            // Stage 정보 셋팅
            if (data_.satl_stage == _e_satellite_stage.none)
            {
                // Without a satellite stage the eligibility names the membership level instead:
                // standard shows the gold label.
                if (data_.ticket_membership == _e_user_membership.standard)
                {
                    stage = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_gold");
                }
                else if (data_.ticket_membership == _e_user_membership.platinum)
                {
                    stage = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_platinum");
                }
            }
            else if (data_.satl_stage == _e_satellite_stage.stage_1)
            {
                stage = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_stage_1");
            }
            else if (data_.satl_stage == _e_satellite_stage.stage_2)
            {
                stage = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_stage_2");
            }
            else if (data_.satl_stage == _e_satellite_stage.stage_3)
            {
                stage = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_stage_3");
            }
            else if (data_.satl_stage == _e_satellite_stage.stage_final)
            {
                stage = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_final_stage");
            }

            // Generic tickets and ticket0 insert the stage text into a localized template after
            // ParceNewLine is applied to it; other tickets show the stage text alone.
            if (data_.is_generic_ticket)
            {
                _ticket_eligibilly_text.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ticket_eligibility").ParceNewLine(), stage);
            }
            else if(data_.ticket_img.ToString() == "ticket0")
            {
                _ticket_eligibilly_text.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_alrano_ticket").ParceNewLine(), stage);
            }
            else
            {
                // For example, a stage_2 ticket that is neither generic nor ticket0 shows just the
                // stage_2 label.
                _ticket_eligibilly_text.text = stage;
            }
        }
        #endregion
    }
}
