/*
 * Shows the player's own cards as reveal choices and sends the chosen reveal to the server.
 * ShowBtn finds the table through the input controller's GC key, keeps the card codes, and fills
 * either the Holdem images (two cards drawn as number and suit sprites) or the Omaha images (one
 * number sprite per card) from the sprite atlas, tinted by suit. The click handlers then pass all
 * stored cards, one of them, or an empty muck list to Send, which also hides the show-card button.
 * SetInputController must run before ShowBtn, and ShowBtn before any click handler.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ShowCardController : MonoBehaviour
    {
        [SerializeField] private GameObject _goHoldem;
        [SerializeField] private GameObject _goOmaha;
        [SerializeField] private Image[] _ho_img;
        [SerializeField] private Image[] _om_img;

        /// <summary>
        /// Set by ShowBtn only after the table lookup succeeds; the caller's list reference is
        /// kept, not copied. Until then it is null, and OnClickHoLBtn and OnClickHoRBtn fail when
        /// they index it.
        /// </summary>
        private List<ushort>   _cards;
        private NHPLOInputController     _inputController;

        public void SetInputController(NHPLOInputController controller_)
        {
            _inputController = controller_;
        }

        private void Awake()
        {
        }

        private void OnDisable()
        {
        }

        public void OnEnable()
        {
            // Both groups are hidden on every enable, so only the group ShowBtn turns on for the
            // current game type is visible.
            _goHoldem.SetActive(false);
            _goOmaha.SetActive(false);
        }

        //카드 숫자 관련 sprite 출력
        private string GetNumberString(Card card_)
        {
            string[] strNumArray = {
                "ggi_ShowA",
                "ggi_Show2",
                "ggi_Show3",
                "ggi_Show4",
                "ggi_Show5",
                "ggi_Show6",
                "ggi_Show7",
                "ggi_Show8",
                "ggi_Show9",
                "ggi_Show10",
                "ggi_ShowJ",
                "ggi_ShowQ",
                "ggi_ShowK"
            };

            // Numbers outside 0 to 12 give an empty sprite name instead of indexing past the
            // array; inside the range, 0 maps to the ace entry and 9 to the ten entry.
            if (0 > card_.GetNumber() || 12 < (int) card_.GetNumber()) {
                return "";
            }

            return strNumArray[(int) card_.GetNumber()];
        }
        
        //카드종류 관련 sprite 출력
        private string GetNumberShape(Card card_)
        {
            string[] strShapeArray = {
                "ggi_ShowClover",
                "ggi_ShowDiamond",
                "ggi_ShowHeart",
                "ggi_ShowSpade"
            };
            
            // The suit value indexes the array in clover, diamond, heart, spade order, so the suit
            // enum has to keep that order; values outside 0 to 3 give an empty name.
            if (0 > card_.GetSuit() || 3 < (int)card_.GetSuit()) {
                return "";
            }

            return strShapeArray[(int) card_.GetSuit()];
        }
        
        //Holdem 카드 별 색상 출력
        private Color GetColor(Card card_)
        {
            if (CardDefine.Suit.Dia == card_.GetSuit() || CardDefine.Suit.Heart == card_.GetSuit()) {
                
                return new Color(178f / 255f, 26f / 255f, 26f / 255f);
            }

            return new Color(29f / 255f, 29f / 255f, 29f / 255f);
        }
        
        //Omaha 카드 별 색상 출력
        private Color GetOmColor(Card card_)
        {
            Color color = default(Color);
            
            // Each of the four suits gets its own hex color; any other value returns
            // default(Color), which is transparent black.
            switch (card_.GetSuit()) {
                case (CardDefine.Suit.Spade):
                    return GlobalFunction.GetColor("#1D1D1D");
                case (CardDefine.Suit.Dia):
                    return GlobalFunction.GetColor("#1A49B2");
                case (CardDefine.Suit.Heart):
                    return GlobalFunction.GetColor("#B21A1A");
                case (CardDefine.Suit.Clover):
                    return GlobalFunction.GetColor("#3C7110");
                default:
                    return color;
            }
        }
        
        //NLHoldem 카드 별 색상 출력
        private Color GetNLHColor(Card card_)
        {
            Color color = default(Color);
            
            // Returns the same color for each suit as GetOmColor.
            switch (card_.GetSuit()) {
                case (CardDefine.Suit.Spade):
                    return GlobalFunction.GetColor("#1D1D1D");
                case (CardDefine.Suit.Dia):
                    return GlobalFunction.GetColor("#1A49B2");
                case (CardDefine.Suit.Heart):
                    return GlobalFunction.GetColor("#B21A1A");
                case (CardDefine.Suit.Clover):
                    return GlobalFunction.GetColor("#3C7110");
                default:
                    return color;
            }
        }

        public void ShowBtn(List<ushort> cards_)
        {
            // If no table matches the key, the method returns before it stores the cards or shows
            // anything.
            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_inputController.GetGCKey());

            if (null == tableInfo) {
                return;
            }
            
            _cards   = cards_;

            // The six Holdem and short-hand Holdem types take the two-card path. A type that is
            // neither Holdem nor Omaha leaves both groups hidden.
            if (_e_si_no.HO_RING == tableInfo.GetSINo() || //Holdem Ring
                _e_si_no.HO_MTT == tableInfo.GetSINo() || //Holdem MTT
                _e_si_no.HO_SNG == tableInfo.GetSINo() || //Holdem SNG
                _e_si_no.SHO_RING == tableInfo.GetSINo() || //ShorthandHoldem Rind
                _e_si_no.SHO_SNG == tableInfo.GetSINo() || //ShortHandHoldem SNG
                _e_si_no.SHO_MTT == tableInfo.GetSINo())  //ShrtHandHoldem MTT
            {
                _goHoldem.SetActive(true);

                // This path reads exactly two cards, so cards_ needs at least two entries and
                // _ho_img at least six images.
                Card card0 = new Card(cards_[0]);
                Card card1 = new Card(cards_[1]);

                // Slots 0 and 1 show the first card's number and suit, and slots 2 and 3 show the
                // second card's. Slots 4 and 5 repeat only the numbers of the first and second
                // card.
                _ho_img[0].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", GetNumberString(card0));

                _ho_img[0].color = GetNLHColor(card0);

                _ho_img[1].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", GetNumberShape(card0));

                _ho_img[1].color = GetNLHColor(card0);

                _ho_img[2].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", GetNumberString(card1));
                _ho_img[2].color  = GetNLHColor(card1);

                _ho_img[3].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", GetNumberShape(card1));
                _ho_img[3].color  = GetNLHColor(card1);

                _ho_img[4].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", GetNumberString(card0));
                _ho_img[4].color  = GetNLHColor(card0);

                _ho_img[5].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", GetNumberString(card1));
                _ho_img[5].color  = GetNLHColor(card1);
                
                // The buttons are looked up by child name, so if one is renamed in the hierarchy,
                // Find returns null and the call fails.
                _goHoldem.transform.Find("ShowButton").GetComponent<GGButtonEx>().UpdateColor();
                _goHoldem.transform.Find("ShowRButton").GetComponent<GGButtonEx>().UpdateColor();
                _goHoldem.transform.Find("ShowLButton").GetComponent<GGButtonEx>().UpdateColor();
            }
            else if (ModuleGameType.IsOmaha(tableInfo.GetSINo()))
            {
                _goOmaha.SetActive(true);

                List<Card> cards = new List<Card>();

                foreach (ushort card in cards_)
                {
                    cards.Add(new Card(card));
                }

                // Slots past the card count are hidden but not cleared. With four cards and six
                // slots, slots 4 and 5 are turned off and keep their old sprites. In the
                // horizontal layout the slot's parent object is toggled instead of the image.
                for (int i = 0, size = _om_img.Length; i < size; ++i)
                {
                    bool bShowCard = i < cards_.Count;
                    
                    if (bShowCard) {
                        _om_img[i].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", GetNumberString(cards[i]));
                        _om_img[i].color  = GetOmColor(cards[i]);
                    }
                    
                    _goOmaha.transform.Find("ShowButton").GetComponent<GGButtonEx>().UpdateColor();
                    
                    (App.IsHorizontal() ? _om_img[i].transform.parent : _om_img[i].transform).gameObject.SetActive(bShowCard);
                }
            }
        }

        private void Send(_e_select_flag flag_, List<ushort> cards_)
        {
            // The request is sent and the button is hidden at once, without waiting for a server
            // reply.
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            LazySingleton<SocketManager>.Instance.Sender.game_P_Show_PCard_Open_REQ(_inputController.GetGCKey(), flag_ ,cards_);
            _inputController.ShowShowCardButton(false, null);
        }
        
        public void OnClickHoLBtn()
        {
            List<ushort> cards = new List<ushort>();

            // Reveals only the first stored card, the one drawn in Holdem slots 0, 1 and 4.
            cards.Add(_cards[0]);
            
            Send(_e_select_flag.CO_BTN_SHOWCARDS, cards);
        }

        public void OnClickHoRBtn()
        {
            List<ushort> cards = new List<ushort>();

            // Reveals only the second stored card, the one drawn in slots 2, 3 and 5.
            cards.Add(_cards[1]);

            Send(_e_select_flag.CO_BTN_SHOWCARDS, cards);
        }

        public void OnClickShowBtn()
        {
            Send(_e_select_flag.CO_BTN_SHOWCARDS, _cards);
        }

        public void OnClickMuckBtn()
        {
            List<ushort> cards = new List<ushort>();

            // A muck sends an empty list under its own flag, so no card is revealed.
            Send(_e_select_flag.CO_BTN_YOULOSTMUCK, cards);
        }
    }
}
