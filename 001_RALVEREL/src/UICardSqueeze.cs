/*
 * Renders a playing card face for a squeeze effect. Both corners show a small suit symbol and a
 * rank sprite, and the middle shows a set of pip images held in _images. For each rank, an
 * inspector array lists which _images indices are shown. These arrays are collected into _idxMap
 * on the first SetCard call. Sprite names are built from the suit and rank enum names and looked
 * up in SpriteAtlasUGUIManager's card-squeeze sprites.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace RALVEREL
{
    public class UICardSqueeze : MonoBehaviour
    {
        [SerializeField]
        private Image _leftSuitImage;
        [SerializeField]
        private Image _leftNumberImage;
        [SerializeField]
        private Image _rightSuitImage;
        [SerializeField]
        private Image _rightNumberImage;

        [SerializeField]
        private Image[] _images;

        [SerializeField]
        private int[] _idxA;
        [SerializeField]
        private int[] _idx2;
        [SerializeField]
        private int[] _idx3;
        [SerializeField]
        private int[] _idx4;
        [SerializeField]
        private int[] _idx5;
        [SerializeField]
        private int[] _idx6;
        [SerializeField]
        private int[] _idx7;
        [SerializeField]
        private int[] _idx8;
        [SerializeField]
        private int[] _idx9;
        [SerializeField]
        private int[] _idx10;
        [SerializeField]
        private int[] _idxJ;
        [SerializeField]
        private int[] _idxQ;
        [SerializeField]
        private int[] _idxK;

        /// <summary>
        /// Filled on the first SetCard call; the Count check means it is built only once per
        /// instance. Each rank maps to its serialized index array.
        /// </summary>
        private Dictionary<CardDefine.Number, int[]> _idxMap = new Dictionary<CardDefine.Number, int[]>();


        public void SetCard(CardDefine.Suit suit, CardDefine.Number number)
        {
            if (_idxMap.Count == 0)
            {
                _idxMap.Add(CardDefine.Number._A, _idxA);
                _idxMap.Add(CardDefine.Number._2, _idx2);
                _idxMap.Add(CardDefine.Number._3, _idx3);
                _idxMap.Add(CardDefine.Number._4, _idx4);
                _idxMap.Add(CardDefine.Number._5, _idx5);
                _idxMap.Add(CardDefine.Number._6, _idx6);
                _idxMap.Add(CardDefine.Number._7, _idx7);
                _idxMap.Add(CardDefine.Number._8, _idx8);
                _idxMap.Add(CardDefine.Number._9, _idx9);
                _idxMap.Add(CardDefine.Number._10, _idx10);
                _idxMap.Add(CardDefine.Number._J, _idxJ);
                _idxMap.Add(CardDefine.Number._Q, _idxQ);
                _idxMap.Add(CardDefine.Number._K, _idxK);
            }

            // Both corners receive the same suit sprite and the same rank sprite.
            GetCardSprite(GetSuit(suit), _rightSuitImage);
            GetCardSprite(GetSuit(suit), _leftSuitImage);

            GetCardSprite(GetNumber(suit, number), _rightNumberImage);
            GetCardSprite(GetNumber(suit, number), _leftNumberImage);

            // Looking up a rank that is missing from the map throws KeyNotFoundException.
            var idxs = _idxMap[number];
            // Each pip slot is shown only if its index appears in the rank's array, and every
            // shown slot gets the same center sprite. For example, if _idx3 holds {0, 4, 8}, slots
            // 0, 4 and 8 show the suit shape and all other slots are hidden.
            for (int i = 0; i < _images.Length; i++)
            {
                bool isShow = idxs.Contains(i);
                _images[i].gameObject.SetActive(isShow);
                if (isShow)
                    GetCardSprite(GetSuitCenter(suit, number), _images[i]);
            }
        }

        /// <summary>
        /// Sets the sprite, resizes the Image to the sprite's native size and activates it. SetCard
        /// hides unused pip slots itself and calls this only for slots that are shown.
        /// </summary>
        private void GetCardSprite(string spriteName, Image image)
        {
            image.sprite = SpriteAtlasUGUIManager.Instance.GetCardSqueezeSprite(spriteName);
            image.SetNativeSize();
            image.gameObject.SetActive(true);
        }

        /// <summary>
        /// A 숫자 아이콘 이름
        /// </summary>
        /// <param name="suit"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private string GetSuitCenter(CardDefine.Suit suit, CardDefine.Number number)
        {
            string name;
            switch (number)
            {
                case CardDefine.Number._J:
                case CardDefine.Number._Q:
                case CardDefine.Number._K:
                    // Face cards use the first letter of the suit name followed by the rank enum
                    // name. For example, Spade with _K gives "ggi_card_squeeze_S_K".
                    name = string.Format("ggi_card_squeeze_{0}{1}", suit.ToString()[0], number);
                    break;
                default:
                    // All other ranks share one large suit shape, named from the full suit name.
                    name = string.Format("ggi_card_squeeze_Shape_B_{0}", suit);
                    break;
            }
            return name;
        }

        /// <summary>
        /// 모양 작은 이름
        /// </summary>
        /// <param name="suit"></param>
        /// <returns></returns>
        private string GetSuit(CardDefine.Suit suit)
        {
            return string.Format("ggi_card_squeeze_Shape_S_{0}", suit);
        }

        /// <summary>
        /// 숫자 이름
        /// </summary>
        /// <param name="suit"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        private string GetNumber(CardDefine.Suit suit, CardDefine.Number number)
        {
            // Clover and Spade use the "B" rank sprites, and every other suit uses "R". For
            // example, Clover with _10 gives "ggi_card_squeeze_B_10".
            switch (suit)
            {
                case CardDefine.Suit.Clover:
                case CardDefine.Suit.Spade:
                    return string.Format("ggi_card_squeeze_B{0}", number);
                default:
                    return string.Format("ggi_card_squeeze_R{0}", number);
            }
        }
    }
}
