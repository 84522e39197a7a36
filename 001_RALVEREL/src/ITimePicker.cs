using System;

/** @addtogroup MOBILE_SCRIPT
 *  @{
 */
public interface ITimePicker
{
    /// <summary>
    /// Settable, so callers can preset the value and read the choice back.
    /// </summary>
    TimeSpan time { get; set; }
}
/** @} */ // end of MOBILE_SCRIPT
