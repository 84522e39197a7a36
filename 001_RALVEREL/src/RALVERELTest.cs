/*
 * Empty class with only a parameterless constructor and no members.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;


namespace RALVEREL
{
    public class RALVERELTest
    {
        public RALVERELTest(){	}
    }
}
