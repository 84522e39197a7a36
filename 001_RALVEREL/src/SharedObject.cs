using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// One object lent to several owners in turn (for example the expand cell shared by all rows
    /// of a list). Only the current owner may give it back.
    /// </summary>
    public class SharedObject : MonoBehaviour
    {
        private object _owner;

        public bool IsMine(object owner)
        {
            return owner != null && ReferenceEquals(_owner, owner);
        }

        public void SetMine(object owner)
        {
            _owner = owner;
        }

        /// <summary>Releases the object when owner holds it; false when someone else does.</summary>
        public virtual bool TryThrowAway<T>(T owner)
        {
            if (!IsMine(owner))
                return false;

            _owner = null;
            return true;
        }
    }
}
