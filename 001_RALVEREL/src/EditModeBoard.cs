/*
 * Serializable EditMode subclass with only an empty constructor and no state.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace RALVEREL
{
    [System.Serializable]		
    public class EditModeBoard : EditMode
    {
        public EditModeBoard()
        {

        }
    }
}
