/*
 * Provides a base for handlers that implement Process to turn an ISpreadWithValues into an NVP,
 * with settings read through a two-layer lookup. Property getters call GetProp, which returns the
 * entry in the public Overrides dictionary when one exists. Failing that, it returns the default
 * that SetAllDefaults gathered from DefaultValueAttribute during construction, and otherwise
 * default(T). The constructor seeds Overrides with the field name under FieldNameKey. That entry
 * is excluded wherever overrides are counted or reset, so HasOverrides, Caption's asterisk and
 * ResetToDefaults see only user changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace AnalyzerInterface
{
    public abstract class HandlerBase : EditableHandler
    {
        /// <summary>
        /// Reserved key in Overrides that holds the field name; it is never counted as a user
        /// override.
        /// </summary>
        public const string FieldNameKey = "FieldName";

        [Browsable(false)]
        public string FieldName
        {
            get;
            private set;
        }

        // We want to know if this handler is active, but not show it in the settings
        [Browsable(false)]
        public bool Active;

        public abstract NVP Process(ISpreadWithValues s);

        private readonly Dictionary<string, object> _overrides = new Dictionary<string, object>();

        private readonly Dictionary<string, object> _defaults = new Dictionary<string, object>();

        /// <summary>
        /// SetAllDefaults is virtual and runs here, in the base constructor, before any derived
        /// constructor body; GetType() already returns the derived type, so the derived class's
        /// DefaultValueAttribute properties are collected.
        /// </summary>
        public HandlerBase(string fieldName)
        {
            _overrides[FieldNameKey] = fieldName;
            FieldName = fieldName;
            SetAllDefaults();
        }
      
        [Browsable(false)]
        public Dictionary<string, object> Overrides
        {
            get { return _overrides; }
        }

        protected Dictionary<string, object> Defaults
        {
            get { return _defaults; }
        }

        /// <summary>
        /// Generic Getter for properties
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        /// <remarks>
        /// Use CallerMemberName to not need to specify a key string but use the property name, hardcoded keys are error-prone, using reflection is too much overhead
        /// </remarks>
        protected T GetProp<T>([CallerMemberName] string key = null)
        {
            if (key == null) return default(T);
            lock (_overrides)
            {
                // The stored object is cast straight to T, so when T is a value type the override
                // or default must hold exactly that type; for example, a DefaultValue(1) read as
                // double throws InvalidCastException.
                return _overrides.ContainsKey(key) ? (T)_overrides[key] : GetDefault<T>(key);
            }
        }

        public T GetDefault<T>(string key)
        {
            lock (_defaults)
            {
                return _defaults.ContainsKey(key) ? (T)_defaults[key] : default(T);
            }
        }

        public void SetDefault<T>(string key, T val)
        {
            lock (_defaults)
            {
                _defaults[key] = val;
            }
        }

        public bool HasDefault(string key)
        {
            return _defaults.ContainsKey(key);
        }
      
        /// <summary>
        /// Called when a property of this handler is updated
        /// </summary>
        /// <param name="PropertyName"></param>
        public virtual void PropertyUpdated(string PropertyName) { }

        /// <summary>
        /// Context menu needs to be disabled if no overrides are set
        /// </summary>
        /// <returns></returns>
        public bool HasOverrides()
        {
            return GetOverridesEntries().Length > 0;
        }

        /// <summary>
        /// Remove all custom changes from this handler
        /// </summary>
        public void ResetToDefaults()
        {
            lock (_overrides)
            {
                // The entries are copied to an array first because removing keys while enumerating
                // the dictionary itself would throw; the FieldName entry is left in place.
                var entries = GetOverridesEntries();
                foreach (var kv in entries)
                {
                    _overrides.Remove(kv.Key);
                }
            }
        }

        /// <summary>
        /// Combobox / propertygrid uses this (Root.Options handler is not editable
        /// </summary>
        public bool HasEditableProperties()
        {
            // A property counts as editable when it has both a getter and a setter, and either
            // carries no Browsable attribute or has at least one with Browsable true, the same
            // filter EditableHandler.BeginEdit applies.
            var props = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (var prop in props)
            {
                if (!prop.CanRead || !prop.CanWrite) continue;
                object[] attrs = prop.GetCustomAttributes(typeof(BrowsableAttribute), false);
                if (attrs.Length > 0)
                {
                    if (!attrs.Cast<BrowsableAttribute>().Any(x => x.Browsable)) continue;
                }
                return true;
            }
            return false;
        }

        [CustomDescription("Caption")]
        [Browsable(false)]
        public virtual string Caption
        {
            get
            {
                // A handler captioned "Delta" with any override shows "Delta*"; HasOverrides
                // rebuilds the filtered array on every read.
                return HasOverrides() ? string.Format("{0}*", caption) : caption;
            }
            set { caption = value; }
        }

        [Browsable(false)]
        public virtual System.Drawing.Color CaptionForeColor
        {
            get { return System.Drawing.Color.Empty; }
        }
        [Browsable(false)]
        public virtual bool UseCaptionForeColor
        {
            get { return false; }
        }

        private string caption;

        private KeyValuePair<string, object>[] GetOverridesEntries()
        {
            return _overrides.Where(kv => kv.Key != FieldNameKey).ToArray();
        }

        protected virtual void SetAllDefaults()
        {
            var props = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (var prop in props)
            {
                if (!prop.CanRead || !prop.CanWrite) continue;

                var attrs = prop.GetCustomAttributes(typeof(DefaultValueAttribute), false);
                // Only read-write properties with a DefaultValueAttribute get a default, stored
                // under the property name so that GetProp's CallerMemberName key finds it; the
                // attribute's Value is stored as is, without conversion to the property type.
                if (attrs.Count() > 0)
                {
                    var attr = attrs.First() as DefaultValueAttribute;
                    lock (_defaults)
                    {
                        _defaults[prop.Name] = attr.Value;
                    }
                }
            }
        }        
    }
}
