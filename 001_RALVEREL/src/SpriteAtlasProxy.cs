using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

namespace RALVEREL
{
    /// <summary>
    /// Wraps a SpriteAtlas and keeps each sprite it hands out, since SpriteAtlas.GetSprite makes a
    /// new clone on every call.
    /// </summary>
    public class SpriteAtlasProxy
    {
        private readonly SpriteAtlas _atlas;
        private readonly Dictionary<string, Sprite> _sprites = new Dictionary<string, Sprite>();

        public SpriteAtlasProxy(SpriteAtlas atlas)
        {
            _atlas = atlas;
        }

        public Sprite GetSprite(string name)
        {
            if (string.IsNullOrEmpty(name) || _atlas == null)
                return null;

            if (_sprites.TryGetValue(name, out Sprite sprite) && sprite != null)
                return sprite;

            sprite = _atlas.GetSprite(name);
            if (sprite != null)
                _sprites[name] = sprite;

            return sprite;
        }
    }
}
