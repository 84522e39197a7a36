/*
 * Keeps one typed player setting in PlayerPrefs, held in memory while unsaved. Reading Value
 * returns that held value while it is unsaved, and otherwise asks PlayerPrefs each time through
 * the subclass's Read. Setting Value marks it unsaved. Save writes it through Write, flushes
 * PlayerPrefs and clears the mark, after which reads go back to PlayerPrefs. The three subclasses
 * map bool, int and string onto PlayerPrefs, with the bool stored as an int.
 */
using System;
using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// A value kept in PlayerPrefs under a key built by a function, so the key is read each time
    /// it is needed (the player prefix may change). A set value is held in memory; with autoSave
    /// it is written at once, otherwise Save() writes it.
    /// </summary>
    public abstract class PlayerPrefsValue<T>
    {
        private readonly Func<string> _key;
        private readonly bool _autoSave;
        private readonly T _defaultValue;

        private bool _dirty;
        private T _value;

        protected PlayerPrefsValue(Func<string> key, bool autoSave, T defaultValue)
        {
            _key = key;
            _autoSave = autoSave;
            _defaultValue = defaultValue;
        }

        public T Value
        {
            get
            {
                if (_dirty)
                    return _value;

                string key = _key();
                // Without the key, the default is returned and Read is not called.
                return PlayerPrefs.HasKey(key) ? Read(key, _defaultValue) : _defaultValue;
            }
            set
            {
                _value = value;
                _dirty = true;

                if (_autoSave)
                    Save();
            }
        }

        public void Save()
        {
            // With nothing set since the last save, PlayerPrefs.Save is not called.
            if (!_dirty)
                return;

            // The key is built now, not when the value was set, so a prefix that changed in
            // between gets the value.
            Write(_key(), _value);
            PlayerPrefs.Save();
            _dirty = false;
        }

        protected abstract T Read(string key, T defaultValue);
        protected abstract void Write(string key, T value);
    }

    public class PlayerPrefsBool : PlayerPrefsValue<bool>
    {
        public PlayerPrefsBool(Func<string> key, bool autoSave, bool defaultValue = false) : base(key, autoSave, defaultValue) { }

        public void Invert()
        {
            Value = !Value;
        }

        /// <summary>
        /// Stored as 1 or 0; any non-zero int found under the key reads as true.
        /// </summary>
        protected override bool Read(string key, bool defaultValue) => PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
        protected override void Write(string key, bool value) => PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public class PlayerPrefsInt : PlayerPrefsValue<int>
    {
        public PlayerPrefsInt(Func<string> key, bool autoSave, int defaultValue = 0) : base(key, autoSave, defaultValue) { }

        protected override int Read(string key, int defaultValue) => PlayerPrefs.GetInt(key, defaultValue);
        protected override void Write(string key, int value) => PlayerPrefs.SetInt(key, value);
    }

    public class PlayerPrefsString : PlayerPrefsValue<string>
    {
        public PlayerPrefsString(Func<string> key, bool autoSave, string defaultValue = "") : base(key, autoSave, defaultValue) { }

        protected override string Read(string key, string defaultValue) => PlayerPrefs.GetString(key, defaultValue);
        /// <summary>
        /// Null is written as empty, so after Save the value reads back as empty rather than null.
        /// </summary>
        protected override void Write(string key, string value) => PlayerPrefs.SetString(key, value ?? string.Empty);
    }
}
