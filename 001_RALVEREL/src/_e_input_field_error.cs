namespace RALVEREL
{
    /// <summary>
    /// Result of checking a typed password (GlobalFunction.CheckPassword): COMPLETE when it may be
    /// used, otherwise why not.
    /// </summary>
    public enum _e_input_field_error
    {
        COMPLETE = 0,
        EMPTY,
        LENGTH,
        FORMAT,
        NOT_MATCH,
    }
}
