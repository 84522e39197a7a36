/*
 * Abstract base for game controllers. Initialize resets state through the subclass's Clear, then
 * caches the location container, prefab set and table info from a GameTable for subclasses to use.
 * It also offers helpers that clone a prefab under a parent at a world position.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;


namespace RALVEREL
{
    public abstract class GameControllerBase : MonoBehaviour, IGameLifeCycle
    {
        protected LocationContainer _locationContainer;

        protected GamePrefab _gamePrefab;

        protected TableInfo _tableInfo;

        /// <summary>
        /// Reads _tableInfo, so Initialize must have run first.
        /// </summary>
        public int SeatCount
        {
            get { return _tableInfo.GetSeatCount(); }
        }


        public virtual void Initialize(GameTable gameTable)
        {
            // Clear runs before the new references are cached, so subclasses reset while the old
            // ones are still in place.
            Clear();

            _locationContainer = gameTable.GetLocationContainer();

            _gamePrefab = gameTable.GetGamePrefab();

            _tableInfo = gameTable.GetTableInfo();
        }

        public abstract void Clear();

        public abstract void Refresh(bool forDisplay = false);
        public abstract void ClearAllAni();
        public abstract void ClearStageEnd();

        /// <summary>
        /// Returns null when origin is null or the clone fails. Otherwise it sets the world
        /// position, resets local scale and rotation, and returns the clone's T component, which is
        /// null if the clone has none.
        /// </summary>
        protected T Instantiate<T>(GameObject origin, Transform parent, Vector3 position) where T : Component
        {
            if (origin == null) return null;

            GameObject obj = GameObject.Instantiate(origin, parent);

            if (obj == null) return null;

            obj.transform.position = position;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;

            return obj.GetComponent<T>();
        }

        protected GameObject InstantiateGameObject(GameObject origin, Transform parent, Vector3 position)
        {
            if (origin == null) return null;

            GameObject obj = GameObject.Instantiate(origin, parent);

            if (obj == null) return null;

            obj.transform.position = position;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;

            return obj;
        }
    }
}
