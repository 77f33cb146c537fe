using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Reflection;

namespace AnalyzerInterface
{
    /// <summary>
    /// Override Displayname attribute to take the display names from the resource files
    /// </summary>
    public class CustomDisplayNameAttribute : DisplayNameAttribute
    {
        private Type _resType;
        public CustomDisplayNameAttribute(string displayName) : base(displayName) { }

        public CustomDisplayNameAttribute(Type resType, string displayName) : base(displayName) 
        { 
            _resType = resType;
        }

        public override string DisplayName
        {
            get
            {
                // Look up resource value from Resources Dictionary
                var rm = _resType == null ? Properties.Resources.ResourceManager : new System.Resources.ResourceManager(_resType);
                var resourceValue = rm.GetString(base.DisplayName);
                if (!String.IsNullOrEmpty(resourceValue))
                {
                    return resourceValue;
                }
                // Not found: Let base (original attribute) handle it
                return base.DisplayName;
            }
        }
    }

    public class CustomDescriptionAttribute : System.ComponentModel.DescriptionAttribute
    {
        private Type _resType;
        public CustomDescriptionAttribute(string description)
            : base(description)
        {
        }

        public CustomDescriptionAttribute(Type resType, string description)
            : base(description)
        {
            _resType = resType;
        }

        public override string Description
        {
            get
            {
                // Look up resource value from Resources Dictionary
                var rm = _resType == null ? Properties.Resources.ResourceManager : new System.Resources.ResourceManager(_resType);
                var resourceValue = rm.GetString(base.Description);
                if (!String.IsNullOrEmpty(resourceValue))
                {
                    return resourceValue;
                }
                // Not found: Let base (original attribute) handle it
                return base.Description;
            }
        }
    }

    public class CustomEditorNameAttribute : Attribute
    {
        public string EditorName;

        public CustomEditorNameAttribute(string editorName)
        {
            this.EditorName = editorName;
        }                
    }

    /// <summary>
    /// RangeAttribute for editing Spread ShortIndex
    /// </summary>
    public class RangeAttribute : Attribute
    {
        public double MinValue;
        public double MaxValue;
        /// <summary>
        /// The two-argument constructor keeps this step of 1.
        /// </summary>
        public double Increment = 1;

        public RangeAttribute(double min, double max)
        {
            MinValue = min;
            MaxValue = max;
        }

        public RangeAttribute(double min, double max, double increment)
        {
            MinValue = min;
            MaxValue = max;
            Increment = increment;
        }
    }
    
    // DataReadyNotifier is used for the product container to notify it's clients that the product
    // with which this container is associated with has valid data available (price etc).
    // Clients can simply check the DataReady property, or subscribe to the OnDataReady event.
    // It's up to the product's container to call RaiseDataReady when there is valid data present.
    public class DataReadyNotifier
    {
        public delegate void OnDataReadyDelegate(object sender, bool ready);
        public event OnDataReadyDelegate OnDataReady;
       
        private bool _dataReady;
        public bool DataReady
        {
            get { return _dataReady; }
            set { _dataReady = value; }
        }

        public void RaiseDataReady(object sender, bool ready)
        {
            // The flag is set before handlers run, so a handler reading DataReady sees the new
            // value.
            DataReady = ready;
            if (OnDataReady != null)
            {
                OnDataReady(sender, ready);
            }
        }
    }

    /// <summary>
    /// A base for editable GUI class that make it possible to revert property changes to orieginal values
    /// </summary>
    public class EditableHandler
    {
        /// <summary>
        /// Snapshot of browsable read/write property values taken by BeginEdit, keyed by property
        /// name.
        /// </summary>
        Dictionary<string, object> cache;
        bool isEditing;

        [Browsable(false)]
        public bool IsEditing
        {
            get { return isEditing; }
        }

        public void BeginEdit()
        {
            // A nested BeginEdit is ignored, so the first snapshot stays the one CancelEdit
            // restores.
            if (isEditing) return;

            if (cache == null)
            {
                cache = new Dictionary<string, object>();
            }
            else
            {
                cache.Clear();
            }

            // put properties values in cache
            var props = GetType().GetProperties();
            foreach (var prop in props)
            {
                if (!prop.CanRead || !prop.CanWrite) continue; // skip write only or read only
                
                object[] attrs = prop.GetCustomAttributes(typeof(BrowsableAttribute), false);
                if (attrs.Length > 0)
                {
                    // Properties hidden with Browsable(false) are not snapshotted, so CancelEdit
                    // does not restore them.
                    if (!attrs.Cast<BrowsableAttribute>().Any(x => x.Browsable))
                        continue;
                }
                
                // Reference-type values are captured by reference; changes made inside such an
                // object are not undone.
                var val = prop.GetValue(this, null);
                cache.Add(prop.Name, val);
            }

            // With nothing to snapshot, IsEditing stays false and the next BeginEdit takes a fresh
            // snapshot.
            isEditing = cache.Count > 0;
        }

        /// <summary>
        /// Restores the property values to the values they had when BeginEdit() was called.
        /// </summary>
        public void CancelEdit()
        {
            if (cache == null)
            {
                return;
            }

            var props = GetType().GetProperties();
            foreach (var kv in cache)
            {
                // find corresponding property and update it to cached value
                var prop = props.FirstOrDefault(x => x.Name == kv.Key);
                if (prop != null)
                {
                    // Restoring goes through the setters, so any side effects they have run again,
                    // in dictionary order.
                    prop.SetValue(this, kv.Value, null);
                }
            }

            // Cleared so a second CancelEdit restores nothing.
            cache.Clear();
            isEditing = false;
        }

        /// <summary>
        /// Performs actions after editing has completed.
        /// This method should be called when editing is finished; preferably in the finally clause.
        /// </summary>
        public void EndEdit()
        {
            // Keeps the current values and only discards the snapshot.
            if (cache != null)
            {
                cache.Clear();
            }
            isEditing = false;
        }
    }
}
