namespace RALVEREL
{
    /// <summary>
    /// Server results of a tournament create/modify request that the create-game panel reacts to
    /// itself (compared with the answer's err_cd as numbers). The codes sit in the tournament block
    /// of ls._e_err_t (-22xx) next to the ones that enum declares.
    /// </summary>
    public enum _e_server_result
    {
        MTT_MOD_NOT_FOUND_SATELLITE_BLIND = -2219,
        MTT_MOD_NOT_SET_SATELLITE_TO_REGULAR = -2220,
    }
}
