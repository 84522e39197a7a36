/*
 * Declares a hold'em table that adds nothing to NHPLOGameTable.
 */
namespace RALVEREL
{
    using UnityEngine;
    using UnityEngine.UI;

    public class HoldemGameTable : NHPLOGameTable
    {
    }
}
