using System;

/** @addtogroup MOBILE_SCRIPT
 *  @{
 */
public interface IDatePicker
{
    /// <summary>
    /// Settable, so callers can preset the picker and read the choice back.
    /// </summary>
    DateTime date { get; set; }
}
/** @} */ // end of MOBILE_SCRIPT
