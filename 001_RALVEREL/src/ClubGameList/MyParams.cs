using System;
using Com.TheFallenGames.OSA.Core;
using UnityEngine;

namespace RALVEREL.ClubGameList
{
    /// <summary>
    /// Parameters of Lobby_Club_Game_List_Scroll. prefabs and _heights follow the row kinds: 0 club
    /// header, 1 filter, 2 game row, 3 spacer. The expand factors are the opened sizes: one per
    /// filter tab, and one for a game row with its detail cell.
    /// </summary>
    [Serializable]
    public class MyParams : BaseParams
    {
        public RectTransform[] prefabs = new RectTransform[0];
        public float[] _heights = new float[0];
        public float[] expandableItemExpandFactor_filter = new float[0];
        public float expandableItemExpandFactor_game;

        public override void InitIfNeeded(IOSA iAdapter)
        {
            base.InitIfNeeded(iAdapter);

            // A row kind without a set height takes its prefab's height.
            if (_heights == null || _heights.Length < prefabs.Length)
            {
                var heights = new float[prefabs.Length];
                for (int i = 0; i < heights.Length; i++)
                {
                    heights[i] = (_heights != null && i < _heights.Length) ? _heights[i] : (prefabs[i] != null ? prefabs[i].rect.height : DefaultItemSize);
                }
                _heights = heights;
            }
        }
    }
}
