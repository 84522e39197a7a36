#if UNITY_EDITOR
using RTLTMPro;
#endif
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;
using UnityEngine.Networking;
using System.Runtime;

namespace RALVEREL
{
    public class SpriteAtlasUGUIManager : FSMonoSingleton<SpriteAtlasUGUIManager>
    {
        [SerializeField]
        private SpriteAtlas[] _sprite_atlas_ugui = null;

        private DictionaryHelper<string, SpriteAtlasProxy> _atlas = new DictionaryHelper<string, SpriteAtlasProxy>();
        private readonly DictionaryHelper<string, Sprite> _assetBundleSprite = new DictionaryHelper<string, Sprite>();
        private DictionaryHelper<string, Sprite> _addressableSprite = new DictionaryHelper<string, Sprite>();

        void Awake()
        {
            for (int i = 0; i < this._sprite_atlas_ugui.Length; i++)
            {
                _atlas.Add(_sprite_atlas_ugui[i].name, new SpriteAtlasProxy(_sprite_atlas_ugui[i]));
            }
        }

        public Sprite GetCardSprite(string sprite_name_)
        {
            SpriteAtlasProxy spriteAtlas = null;
            if (null == (spriteAtlas = _atlas.Get("Load")))
                return null;

            return spriteAtlas.GetSprite("ggi_" + string.Format("{0}", sprite_name_));
        }

        public Sprite GetCardSqueezeSprite(string sprite_name_)
        {
            SpriteAtlasProxy spriteAtlas = null;
            if (null == (spriteAtlas = _atlas.Get("CardSqueeze")))
                return null;

            return spriteAtlas.GetSprite(sprite_name_);
        }

        public Sprite GetEmojiSprite(string sprite_name_)
        {
            SpriteAtlasProxy spriteAtlas = null;
            if (null == (spriteAtlas = _atlas.Get("Load")))
                return null;

            return spriteAtlas.GetSprite("ggi_" + string.Format("{0}", sprite_name_));
        }

        public Sprite GetFlagSprite(string sprite_name_)
        {
            SpriteAtlasProxy spriteAtlas = null;
            string ATLAS_NAME = "Load";
            if (null == (spriteAtlas = _atlas.Get(ATLAS_NAME)))
            {
                HSDebug.ErrLog("AtlasManager", "GetNAtlasSprite() no atlas:{0}", ATLAS_NAME);
                return null;
            }

            sprite_name_ = string.IsNullOrEmpty(sprite_name_) ? "ggi_Flag_Unknown" : "ggi_Flag_" + sprite_name_;

            Sprite spr = spriteAtlas.GetSprite(sprite_name_);
            if (null == spr)
            {
                HSDebug.ErrLog("AtlasManager", "GetNAtlasSprite() no sprite atlas:{0} sprite:{1}", ATLAS_NAME, sprite_name_);
            }
            return spr;
        }

        public Sprite GetNAtlasSprite(string atlas_name_, string sprite_name_)
        {
            SpriteAtlasProxy spriteAtlas = null;
            if (null == (spriteAtlas = _atlas.Get(atlas_name_)))
            {
                HSDebug.ErrLog("AtlasManager", "GetNAtlasSprite() no atlas:{0}", atlas_name_);
                return null;
            }

            if (string.IsNullOrEmpty(sprite_name_))
            {
                return null;
            }

            Sprite spr = spriteAtlas.GetSprite(sprite_name_);
            if (null == spr)
            {
                HSDebug.ErrLog("AtlasManager", "GetNAtlasSprite() no sprite atlas:{0} sprite:{1}", atlas_name_, sprite_name_);
            }
            return spr;
        }

        public void InitialAssetBundle()
        {
            _assetBundleSprite.ClearAll();
        }

        public void SetAssetBundleSprite(string bundle_name_, string name_, Sprite spr_)
        {
            _assetBundleSprite.Add($"{bundle_name_}_{name_}", spr_);
        }

        public Sprite GetAssetBundleSprite(string bundle_name_, string sprite_name_)
        {
            if (string.IsNullOrEmpty(bundle_name_) || string.IsNullOrEmpty(sprite_name_))
            {
                return null;
            }

            if (AssetBundleManager.Instance.LoadAssetBundle(bundle_name_))
                return _assetBundleSprite.Get($"{bundle_name_.ToLower()}_{sprite_name_.ToLower()}");

            return null;
        }

        public Sprite GetCommonAssetBundleSprite(string bundle_name_, string sprite_name_)
        {
            if (string.IsNullOrEmpty(bundle_name_) || string.IsNullOrEmpty(sprite_name_))
            {
                return null;
            }

            if (AssetBundleManager.Instance.LoadAssetBundle(bundle_name_))
                return _assetBundleSprite.Get($"{bundle_name_.ToLower()}_{sprite_name_.ToLower()}");

            return null;
        }

        public Sprite GetAddressSprite(string key)
        {
            if (false == _addressableSprite.Exist(key))
            {
                return null;
            }

            return _addressableSprite.Get(key);
        }

        public void AddAddressSprite(string key, Sprite sprite)
        {
            if (_addressableSprite.Exist(key))
            {
                return;
            }

            _addressableSprite.Add(key, sprite);
        }
    }
}
