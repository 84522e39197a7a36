/*
 * Defines a ScriptableObject asset, created from the editor's Create menu under
 * ScriptableObjects/ColorTable, that stores colors edited in the Unity inspector. It holds single
 * colors for win, loss, currency and hand history, plus lists that pair a key enum with a
 * GradientEffect or a Color. The nested classes are marked Serializable so Unity can show and save
 * the list entries. Nothing here looks entries up or checks for duplicate or missing keys.
 */
using System;
using System.Collections.Generic;
using MPUIKIT;
using UnityEngine;

namespace RALVEREL
{
    [CreateAssetMenu(fileName = "ColorTable", menuName = "ScriptableObjects/ColorTable", order = 100)]
    public class ColorTableObject : ScriptableObject
    {
        [Serializable]
        public class GameLabel
        {
            public _e_si_no _type;
            public GradientEffect _gradient;
        }
        
        [Serializable]
        public class GameState
        {
            public _e_game_state _type;
            public GradientEffect _gradient;
        }

        [Serializable]
        public class EtcState
        {
            public GradientColor _type;
            public GradientEffect _gradient;
        }
        
        [Serializable]
        public class EtcColor
        {
            public ColorType _type;
            public Color _color;
        }

        /// <summary>
        /// Has no key field, so an entry is identified only by its position in _labelTags.
        /// </summary>
        [Serializable]
        public class LabelTag
        {
            public Color _tag;
            public Color _line;
        }

        /// <summary>
        /// Unity saves enum fields by their integer value, so inserting or reordering members
        /// shifts what saved EtcColor entries point to.
        /// </summary>
        public enum ColorType
        {
            CardDisable,
            MultiButtonNlh,
            MultiButtonPlo,
            MultiButtonSixPlus,
            MultiButtonFinalStage,
            MultiButtonPublic,
            MultiButtonPublicFinal,
            MultiButtonBounty,
        }

        // enum은 값 하드 코딩 되어있습니다.
        // 추가 하실 경우 시트 도 같이 확장 해주세요.
        public enum GradientColor
        {
            TimeSlider, 
            TimeBankSlider
        }

        public Color win;
        public Color loss;
        public Color currency;
        [Space(10f)]
        public Color handHistoryPlus;
        public Color handHistoryMinus;
        public Color handHistoryDraw;

        public List<GameLabel> _gameLabels;
        public List<GameState> _gameStates;
        public List<EtcState> _etcStates;
        public List<EtcColor> _etcColor;
        public List<LabelTag> _labelTags;
    }
}
