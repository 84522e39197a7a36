/*
 * Draws one final-table standing row: a medal or ordinal rank, avatar and country flag, nickname,
 * chip amount, stack in big blinds and share of chips.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class InGameFinalTableItem : MonoBehaviour
    {
        [SerializeField] private Image _rankImage;
        [SerializeField] private Text _rankText;
        [SerializeField] private UIAvatar _avatarUi;
        [SerializeField] private Text _nicknameText;
        [SerializeField] private Text _chipsText;
        [SerializeField] private Text _bbText;
        [SerializeField] private Text _percentText;

        public void SetDisp(InGameFinalTableScroll.ModelData model)
        {
            if (model == null || model.data == null)
            {
                return;
            }
            // The row is reactivated whenever it gets data, so a row that was hidden shows again
            // once it is bound.
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }

            var data = model.data;
            var clubNo = model.clubNo;

            // Ranks 1 to 3 use the medal sprite with that number, for example ggi_medal_rank_2,
            // and an empty rank text. Any other rank, including 0, uses the out-of-medals sprite
            // plus the number with its ordinal suffix.
            if (data.rank >= 1 && data.rank <= 3)
            {
                _rankImage.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", $"ggi_medal_rank_{data.rank}");
                _rankText.text = string.Empty;
            }
            else
            {
                _rankImage.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_medal_rank_Outof");
                _rankText.text = $"{data.rank}{GlobalFunction.GetRankOrdinalTailName(data.rank)}";
            }

            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(data.user_nickname, data.user_img, data.user_membership);
                _avatarUi.SetFlag(data.country_code);
            }

            _nicknameText.text = data.user_nickname;
            // Chips are formatted with the club number, the big-blind count gets a BB suffix, and
            // chip_percent is shown as given with a percent sign.
            _chipsText.text = GlobalFunction.DisplayGameChip(true, clubNo, data.chip);
            _bbText.text = $"{GlobalFunction.DisplayNumerical(data.bbs)}BB";
            _percentText.text = $"{data.chip_percent}%";
        }
    }
}
