/*
 * Defines a Loxodon messaging payload that carries a new unique client id and is created with no
 * sender.
 */
using Loxodon.Framework.Messaging;

namespace RALVEREL
{
    public static class AppGuardMessage
    {
        public class OnChangeUniqueClientId : MessageBase
        {
            public string uniqueClientId;

            public OnChangeUniqueClientId() : base(null)
            {
            }
        }
    }
}
