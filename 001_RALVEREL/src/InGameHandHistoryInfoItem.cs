/*
 * A history entry without player info; subclasses fill its serialized holder.
 */
namespace RALVEREL
{
    public class InGameHandHistoryInfoItem : InGameHandHistoryItem
    {
        [UnityEngine.SerializeField] protected InGameHandHistoryHolder _holder;
    }
}
