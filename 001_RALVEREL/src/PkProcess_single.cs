/*
 * Single-process handler adding no overrides, so base PkProcess dispatch stays unchanged.
 */
namespace RALVEREL
{
    public class PkProcess_single : PkProcess
    {
        public PkProcess_single(PkRelayService pkRelay, PkCommandService command) : base(pkRelay, command) { }
    }
}
