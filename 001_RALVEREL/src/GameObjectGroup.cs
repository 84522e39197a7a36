/*
 * Inspector-filled set of GameObjects that can be read by index or switched on or off together.
 */
using System;
using UnityEngine;

namespace RALVEREL
{
    [Serializable]
    public class GameObjectGroup
    {
        [SerializeField]
        GameObject[] _gameObjects;
        public GameObject this[int index] => _gameObjects[index];

        public void SetActiveAll(bool isActive)
        {
            foreach (var go in _gameObjects)
            {
                // Objects already in the wanted state are left untouched.
                if (go.activeSelf != isActive)
                {
                    go.SetActive(isActive);
                }
            }
        }
    }
}
