/*
 * The lobby command container, using the base sync-queue behavior unchanged.
 */
namespace RALVEREL
{
    public class LsCommandContainer : PkCommandContainer
    {
        public LsCommandContainer(PkCommandPool pkCommandPool) : base(pkCommandPool)
        {
        }
    }
}
