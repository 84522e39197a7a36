/*
 * Holds named values in a Hashtable whose keys are lowercased, so lookups ignore case, and stores
 * most values as text that the typed getters parse back. A single plain value lives under a
 * reserved default key: the constructors and implicit conversions put it there and read it back,
 * letting a number or string pass where a variant is expected and the reverse. The indexers bridge
 * the two uses by copying only the assigned variant's default value into the named key. Objects
 * added by AppendObject are kept as references and are read with GetObject; FSSignal uses this to
 * carry itself in its parameter.
 */
using System;
using System.Collections;
using System.Text;

namespace RALVEREL
{
    public class HSVariant
    {
        /// <summary>
        /// Reserved key for the value of a one-value variant; it is stored lowercased like every
        /// key, so any case spelling of this text reaches the same slot.
        /// </summary>
        protected static string _strDefaultKey = "__DEFAULTKEY__";
        /// <summary>
        /// Shown in MakeLog's header and beside nested variants; set through LogName.
        /// </summary>
        private string _strLogName = "unkonwn";
        /// <summary>
        /// Keys written through this class's methods are lowercased strings; values are strings
        /// unless added by AppendObject.
        /// </summary>
        protected Hashtable _ht = new Hashtable();

        // log name
        public string LogName
        {
            get
            {
                return _strLogName;
            }
            set
            {
                _strLogName = value;
            }
        }

        #region constructor
        public HSVariant()
        {

        }

        public HSVariant(string value)
        {
            AddString(_strDefaultKey, value);
        }

        public HSVariant(int value)
        {
            AddString(_strDefaultKey, value.ToString());
        }

        public HSVariant(long value)
        {
            AddString(_strDefaultKey, value.ToString());
        }

        /// <summary>
        /// Numbers are stored as ToString text in the current culture and parsed back by the
        /// getters in the same culture.
        /// </summary>
        public HSVariant(double value)
        {
            AddString(_strDefaultKey, value.ToString());
        }

        ~HSVariant()
        {
            ClearAll();
            _ht = null;
        }
        #endregion

        // add
        protected HSVariant AddString(string key, string value)
        {
            // Lowercasing here and in every lookup makes keys case-insensitive:
            // AppendString("Name", x) and GetString("NAME") reach the same entry.
            string strKey = key.ToLower();
            // Hashtable.Add throws on an existing key, so the old entry is removed first and a
            // repeated key replaces its value.
            if (IsExistKey(strKey))
            {
                _ht.Remove(strKey);
            }

            _ht.Add(strKey, value);

            // Returning this lets calls chain, as in v.AppendInt("a", 1).AppendString("b", "x").
            return this;
        }

        #region property
        public long Count
        {
            get
            {
                return _ht.Count;
            }
        }

        /// <summary>
        /// Exposes the live table: entries added directly bypass lowercasing, and an entry with
        /// uppercase letters in its key is then not found by the case-folding lookups.
        /// </summary>
        public Hashtable hashTable
        {
            get
            {
                return _ht;
            }
        }
        #endregion

        #region implicit operator
        /// <summary>
        /// Wraps a plain value as a one-value variant: HSVariant v = 5 stores "5" under the default
        /// key, and int n = v parses it back to 5.
        /// </summary>
        public static implicit operator HSVariant(string strValue)
        {
            return new HSVariant(strValue);
        }

        public static implicit operator HSVariant(int iValue)
        {
            return new HSVariant(iValue);
        }

        public static implicit operator HSVariant(long value)
        {
            return new HSVariant(value);
        }

        public static implicit operator HSVariant(double dValue)
        {
            return new HSVariant(dValue);
        }

        /// <summary>
        /// These conversions read the default key, so a variant holding only named keys converts to
        /// null, or to int.MinValue, long.MinValue or double.MinValue for the numeric ones.
        /// </summary>
        public static implicit operator string(HSVariant var)
        {
            return var.GetString(_strDefaultKey);
        }

        public static implicit operator int(HSVariant var)
        {
            return var.GetInt(_strDefaultKey);
        }

        public static implicit operator long(HSVariant var)
        {
            return var.GetLong(_strDefaultKey);
        }

        public static implicit operator double(HSVariant var)
        {
            return var.GetDouble(_strDefaultKey);
        }
        #endregion

        #region indexer
        /// <summary>
        /// The getter wraps the stored text in a new one-value variant; the setter copies only the
        /// assigned variant's default value. Example: v[3] = 7 stores "7" under key "3", and int n
        /// = v[3] yields 7.
        /// </summary>
        public HSVariant this[int iKey]
        {
            get
            {
                return GetString(iKey);
            }

            set
            {
                AddString(iKey.ToString(), value.GetString(_strDefaultKey));
            }
        }

        public HSVariant this[string strKey]
        {
            get
            {
                return GetString(strKey);
            }

            set
            {
                AddString(strKey, value.GetString(_strDefaultKey));
            }
        }
        #endregion

        #region ClearAll
        public void ClearAll()
        {
            _ht.Clear();
        }
        #endregion

        #region IsExistKey
        public bool IsExistKey(string strKey)
        {
            string strLowerKey = strKey.ToLower();

            return _ht.ContainsKey(strLowerKey);
        }

        public bool IsExistKey(int iKey)
        {
            return IsExistKey(iKey.ToString());
        }
        #endregion

        #region RemoveAt
        public virtual void RemoveAt(string strKey)
        {
            string strLowerKey = strKey.ToLower();
            // Removing an absent key does nothing.
            if (IsExistKey(strLowerKey))
            {
                _ht.Remove(strLowerKey);
            }
        }

        public virtual void RemoveAt(int ikey)
        {
            RemoveAt(ikey.ToString());
        }
        #endregion

        #region AppendXXX
        public virtual HSVariant AppendString(string key, string value)
        {
            return AddString(key, value);
        }

        public virtual HSVariant AppendString(int key, string value)
        {
            return AddString(key.ToString(), value);
        }

        public virtual HSVariant AppendInt(string key, int value)
        {
            return AddString(key, value.ToString());
        }

        public virtual HSVariant AppendBool(string key, bool value_)
        {
            // Booleans are stored as 1 or 0 so that GetBool can read them through GetInt.
            int value = value_ ? 1 : 0;
            return AddString(key, value.ToString());
        }

        public virtual HSVariant AppendInt(int key, int value)
        {
            return AddString(key.ToString(), value.ToString());
        }

        public virtual HSVariant AppendLong(string key, long value)
        {
            return AddString(key, value.ToString());
        }

        public virtual HSVariant AppendUShort(string key, ushort value)
        {
            return AddString(key, value.ToString());
        }

        public virtual HSVariant AppendLong(int key, int value)
        {
            return AddString(key.ToString(), value.ToString());
        }

        public virtual HSVariant AppendDouble(string key, double value)
        {
            return AddString(key, value.ToString());
        }

        public virtual HSVariant AppendDouble(int key, double value)
        {
            return AddString(key.ToString(), value.ToString());
        }

        public virtual HSVariant AppendObject(int key, object obj)
        {
            return AppendObject(key.ToString(), obj);
        }

        /// <summary>
        /// The object itself is stored, not its text; reading such an entry with GetString or a
        /// numeric getter casts it to string, which throws unless it is a string.
        /// </summary>
        public virtual HSVariant AppendObject(string key, object obj)
        {
            string strKey = key.ToLower();
            if (IsExistKey(strKey))
            {
                _ht.Remove(strKey);
            }

            _ht.Add(strKey, obj);

            return this;
        }
        #endregion

        #region GetXXX
        // string
        public virtual string GetString(string key)
        {
            string strKey = key.ToLower();
            if (IsExistKey(strKey) == false)
            {
                return null;
            }

            string val = (string)_ht[strKey];
            return val;
        }

        public virtual string GetString(int key)
        {
            return GetString(key.ToString());
        }

        // int
        public virtual int GetInt(string key)
        {
            string strKey = key.ToLower();
            if (IsExistKey(strKey) == false)
            {
                // int.MinValue marks an absent key; text that is not a whole number makes
                // int.Parse throw.
                return int.MinValue;
            }

            string val = (string)_ht[strKey];

            return int.Parse(val);
        }

        public virtual bool GetBool(string key)
        {
            // An absent key reads as false, and any stored number other than zero as true;
            // AppendBool("on", true) stores "1", so GetBool("on") returns true.
            return IsExistKey(key) && GetInt(key) != 0;
        }

        public virtual int GetInt(int key)
        {
            return GetInt(key.ToString());
        }

        // long
        public virtual long GetLong(string key)
        {
            string strKey = key.ToLower();
            if (IsExistKey(strKey) == false)
            {
                return long.MinValue;
            }

            string val = (string)_ht[strKey];

            return long.Parse(val);
        }

        public virtual ushort GetUShort(string key)
        {
            string strKey = key.ToLower();
            if (IsExistKey(strKey) == false)
            {
                // Unlike the other numeric getters, an absent key gives 0 here, which cannot be
                // told apart from a stored 0.
                return 0;
            }

            string val = (string)_ht[strKey];

            return ushort.Parse(val);
        }

        public virtual long GetLong(int key)
        {
            return GetLong(key.ToString());
        }

        // double
        public virtual double GetDouble(string key)
        {
            string strKey = key.ToLower();
            if (IsExistKey(strKey) == false)
            {
                return double.MinValue;
            }

            string val = (string)_ht[strKey];

            return double.Parse(val);
        }

        public virtual double GetDouble(int key)
        {
            return GetDouble(key.ToString());
        }

        // object
        public virtual object GetObject(string key)
        {
            string strKey = key.ToLower();
            if (IsExistKey(strKey) == false)
            {
                return null;
            }

            // Returns the stored value as it is, text or object, and null when the key is absent.
            return _ht[strKey];
        }

        public virtual T GetObject<T>(string key) where T : class
        {
            string strKey = key.ToLower();
            if (IsExistKey(strKey))
            {
                // Null both when the key is absent and when its value is not a T, so a wrong type
                // is not reported as an error.
                if (_ht[strKey] is T ret)
                {
                    return ret;
                }
            }

            return null;
        }

        public virtual object GetObject(int key)
        {
            return GetObject(key.ToString());
        }
        #endregion

        #region dump
        #region MakeLog
        public StringBuilder MakeLog(StringBuilder builder = null, string strGap = "")
        {
            // The header line is written only on the outermost call; nested calls pass the shared
            // builder and so add just their braces and entries.
            if (builder == null)
            {
                builder = new StringBuilder();
                builder.Append(strGap);

                builder.AppendFormat("Show memory dump HSVariant({0})\n", _strLogName);
            }

            builder.Append(strGap);
            builder.Append("{\n");

            foreach (object key in _ht.Keys)
            {
                builder.Append(strGap);
                // Entries are split by runtime type name: strings are printed, variants are
                // printed with their log name and then recursed into, and anything else shows only
                // its type name; a subclass of HSVariant has another type name and so falls into
                // that last case.
                if (_ht[key].GetType().Name.Equals("String"))
                {
                    builder.AppendFormat("    [{0}] : {1}\n", key, (string)_ht[key]);
                }
                else if (_ht[key].GetType().Name.Equals("HSVariant"))
                {
                    builder.AppendFormat("    [{0}] : {1}({2})\n", key, _ht[key].GetType().Name, ((HSVariant)_ht[key]).LogName);
                    StringBuilder newGap = new StringBuilder();
                    newGap.Append(strGap);
                    // Each nesting level indents its block four spaces more than its parent.
                    newGap.Append("    ");
                    ((HSVariant)_ht[key]).MakeLog(builder, newGap.ToString());
                }
                else
                {
                    builder.AppendFormat("    [{0}] : {1}\n", key, _ht[key].GetType().Name);
                }

            }
            builder.Append(strGap);
            builder.Append("}\n");
            return builder;
        }
        #endregion

        #region Dump
        public void Dump()
        {
        }
        #endregion
        #endregion
    }
}
