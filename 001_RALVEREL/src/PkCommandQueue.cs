/*
 * Keeps a first-in, first-out queue of PkCommand items behind one private lock. Count, snapshot,
 * enqueue, dequeue, peek and clear each take that lock, so calls from several threads never touch
 * the queue at the same time.
 */
namespace RALVEREL {
    public class PkCommandQueue {
        private readonly object _lockObj = new object();

        private System.Collections.Generic.Queue<PkCommand> _queue = new System.Collections.Generic.Queue<PkCommand>();

        public int Count {
            get {
                lock (_lockObj) {
                    return _queue.Count;
                }
            }
        }

        /// <summary>
        /// Returns a new array copied while the lock is held, so later enqueues or dequeues do not
        /// change it.
        /// </summary>
        public PkCommand[] ToArray() {
            lock (_lockObj) {
                return _queue.ToArray();
            }
        }

        public bool TryDequeue(out PkCommand commandPoolItem) {
            commandPoolItem = null;
            lock (_lockObj) {
                if (_queue.Count <= 0) {
                    return false;
                }

                commandPoolItem = _queue.Dequeue();
            }

            // TryEnqueue refuses nulls, so this is true whenever an item was removed; false means
            // only that the queue was empty.
            return commandPoolItem != null;
        }

        public bool TryEnqueue(PkCommand commandPoolItem) {
            // A null command is refused and reported as false, which keeps nulls out of the queue.
            if (commandPoolItem == null) {
                return false;
            }

            lock (_lockObj) {
                _queue.Enqueue(commandPoolItem);
            }

            return true;
        }

        public bool TryPeek(out PkCommand commandPoolItem) {
            commandPoolItem = null;
            lock (_lockObj) {
                if (_queue.Count <= 0) {
                    return false;
                }

                commandPoolItem = _queue.Peek();
            }

            return commandPoolItem != null;
        }

        public void Clear() {
            lock (_lockObj) {
                _queue.Clear();
            }
        }
    }
}
