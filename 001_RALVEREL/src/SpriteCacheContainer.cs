using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Util;

namespace RALVEREL
{
    /// <summary>
    /// Keeps one sprite per key, holding the sprite weakly and the texture strongly, and destroys
    /// textures on a timer once no caller keeps the sprite.
    /// </summary>
    public class SpriteCacheContainer
    {
        private const float MinCoolTimeSecClean = 10;

        private DateTimer _cleanTimer;

        public SpriteCacheContainer(float coolTimeSecClean = 10)
        {
            // The clean interval is never below 10 seconds; a request for 3 still gives 10.
            _cleanTimer = new DateTimer(Math.Max(MinCoolTimeSecClean, coolTimeSecClean), true, true);
            _cleanTimer.SetNow();
        }

        /// <summary>
        /// Weak references let the GC drop a sprite no one holds, which Clean then treats as
        /// unused.
        /// </summary>
        private Dictionary<string, System.WeakReference<SpriteCache>> _dictCache = new();

        private Dictionary<string, Texture2D> _dictTexture = new();
        
        public bool TryGetCache(string key, out SpriteCache cache)
        {
            cache = null;
            
            // A key missing from the sprite map returns false even if a texture is stored under
            // it.
            if (!_dictCache.ContainsKey(key)) return false;
            
            // 캐싱된 것이 있으면 리턴
            if (_dictCache[key].TryGetTarget(out cache) && cache.IsValid())
            {
                // 마지막 사용 시간 갱신
                _cleanTimer.SetNow();
                
                return true;
            }
            
            // 캐시는 유실된 상태
            // 하지만 텍스쳐는 아직 존재한다면 캐시 갱신
            // 텍스쳐도 유실된 상태면 딕셔너리에서 엔트리 자체를 제거한다
            if (_dictTexture.TryGetValue(key, out var tex) && tex.IsAssigned())
            {
                // The sprite was collected but the texture survives, so a new sprite is built over
                // the same texture instead of reloading it.
                cache = new SpriteCache(tex);
                _dictCache[key] = new System.WeakReference<SpriteCache>(cache);
                
                // 마지막 사용 시간 갱신
                _cleanTimer.SetNow();
                
                return true;
            }
            
            // Only the sprite entry is dropped here; the texture entry stays until Clean or
            // CreateCache removes it.
            _dictCache.Remove(key);
            
            return false;
        }

        /// <summary>
        /// Takes ownership of tex: it is either stored or destroyed when a valid sprite for the key
        /// already exists.
        /// </summary>
        public SpriteCache CreateCache(string key, Texture2D tex)
        {
            // 마지막 사용 시간 갱신
            _cleanTimer.SetNow();

            // 생성할 때 이미 있으면 해당 캐시 리턴
            if (TryGetCache(key, out var cache) && cache.IsValid())
            {
                // 중복되는 텍스쳐는 삭제한다
                if (tex != cache.Value.texture)
                {
                    // The incoming texture is a duplicate, and since the caller gets the cached
                    // sprite, nothing else would free it.
                    UnityEngine.Object.DestroyImmediate(tex);
                }
                
                return cache;
            }
            
            // 같은 키로 텍스쳐가 있으면 이전 텍스쳐 먼저 제거 후 덮어쓴다
            if (_dictTexture.ContainsKey(key))
            {
                // The old texture is destroyed before the new one replaces it so it is not
                // orphaned.
                if (_dictTexture.Remove(key, out var oldTex))
                {
                    if (oldTex.IsAssigned())
                    {
                        // 중복되는 텍스쳐는 삭제한다
                        UnityEngine.Object.DestroyImmediate(oldTex);
                    }
                }
            }
            
            if (_dictTexture.ContainsKey(key))
            {
                _dictTexture[key] = tex;
            }
            else
            {
                _dictTexture.Add(key, tex);
            }
            
            cache = new SpriteCache(tex);

            if (_dictCache.ContainsKey(key))
            {
                _dictCache[key] = new System.WeakReference<SpriteCache>(cache);
            }
            else
            {
                _dictCache.Add(key, new System.WeakReference<SpriteCache>(cache));
            }
            
            return cache;
        }

        /// <summary>
        /// Does nothing until the interval has passed since the last cache use or clean, so
        /// frequent calls are cheap.
        /// </summary>
        public void Clean()
        {
            if (!_cleanTimer.IsReady()) return;
            
            _cleanTimer.SetNow();
            
            // 전체 캐시들 중에 현재 쓰이지 않는 객체들을 삭제한다
            foreach (var tmp in _dictCache.Keys.ToArray())
            {
                // 딕셔너리 엔트리를 제거할 때 발생할 수 있는 버그 때문에
                // ToArray를 사용하여 순회 도중에 엔트리가 제거되어도 문제가 없다
                
                // 이미 메모리에서 해제된 상태거나 유효하지 않은 객체면 캐시 제거
                if (!_dictCache[tmp].TryGetTarget(out var cache)
                    || !cache.IsValid())
                {
                    _dictCache.Remove(tmp);

                    // The texture is destroyed together with its dead sprite entry, since nothing
                    // else frees it.
                    if (_dictTexture.Remove(tmp, out var tex))
                    {
                        if (tex.IsAssigned())
                        {
                            UnityEngine.Object.DestroyImmediate(tex);
                        }
                    }
                }
            }
            
            // 캐시와 텍스쳐는 서로 동일한 딕셔너리 데이터를 가리킨다
            // 하지만 캐시는 GC에 지워지므로 키 엔트리가 소멸될 수 있다
            // 텍스쳐를 직접 지워하함에 따라 항상 Clean를 호출하여 파괴해야 한다!
        }
    }
    
    /// <summary>
    /// Wraps a sprite covering a whole texture with a centred pivot.
    /// </summary>
    public class SpriteCache
    {
        private UnityEngine.Sprite _sprite;
        public UnityEngine.Sprite Value => _sprite;
        
        private const string NameFormat = "Sprite_{0}";

        public bool IsValid()
        {
            // A sprite whose texture was destroyed counts as invalid even if the sprite object
            // survives.
            return _sprite.IsAssigned() && _sprite.texture.IsAssigned();
        }

        public SpriteCache(UnityEngine.Texture2D tex)
        {
            _sprite = UnityEngine.Sprite.Create(tex, new UnityEngine.Rect(0f, 0f, tex.width, tex.height), new UnityEngine.Vector2(0.5f, 0.5f));
            _sprite.name = string.Format(NameFormat, tex.name);
        }
    }
}
