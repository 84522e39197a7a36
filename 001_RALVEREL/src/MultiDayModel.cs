/*
 * Holds the serializable state of one tournament day; LobbyCreateGameMultiDayUI fills it, clamps
 * its blind levels and sets MinStartTime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Serialization;

namespace RALVEREL
{
    [Serializable]
    public class MultiDayModel
    {
        public int SelectBlindLv;
        public int MinBlindLv;
        /// <summary>
        /// Data serialized under the name MaxBlindLb still loads into this field.
        /// </summary>
        [FormerlySerializedAs("MaxBlindLb")] public int MaxBlindLv;
        public bool IsFinalDay;
        public int Day;
        public DateTime MinStartTime;
        public int PayOut;

        public List<DateTime> StartTimes = new List<DateTime>();
    }
}
