/*
 * Holds one seat's bet chip references and a pool of animated pot objects. InitAniPot must run
 * first, because spawning, hiding and destroying all go through the pool it creates. Spawned pots
 * are tracked in a list until HideAniPots despawns them and empties it.
 */
using System.Collections.Generic;
using DG.Tweening;
using RALVEREL.Pooling;
using UnityEngine;

namespace RALVEREL
{
    public class PlayerChip
    {
        public int displaySeatIdx;

        public GGChips chipCurBet;
        public Transform tfCurBet;

        public Transform tfAni;        
        public Sequence _doTweenSequence;
        
        public List<Vector3> _potChipLocalPositions = new List<Vector3>();
        private ObjectPool<GGPot> _chipAniPool;
        private List<GGPot> _spawnedPots = new List<GGPot>();

        public void InitAniPot(GameObject potOrigin) 
        {
            _chipAniPool = new ObjectPool<GGPot>(potOrigin);
        }

        public GGPot SpawnAniPot()
        {
            var pot = _chipAniPool.Spawn(tfAni);
            _spawnedPots.Add(pot);

            return pot;
        }
        
        public void KillAllAniPots()
        {
            foreach (var aniPot in _spawnedPots)
            {
                // Stops each tracked pot's tweens without jumping them to their end; the pots stay
                // tracked.
                aniPot.transform.DOKill(false);
            }
        }
        
        public void HideAniPots()
        {
            foreach (var aniPot in _spawnedPots)
            {
                aniPot.Hide();
                _chipAniPool.Despawn(aniPot.gameObject);
            }

            _spawnedPots.Clear();
        }
        
        public void DestroyAniPots()
        {
            // Hiding first returns every tracked pot to the pool and empties the list before
            // DestroyAll is called on the pool.
            HideAniPots();
            _chipAniPool.DestroyAll();
        }

        public void ClearDOTweenSequence()
        {
            if (_doTweenSequence != null)
            {
                _doTweenSequence.Kill(false);
                _doTweenSequence = null;
            }
        }
    }
}
