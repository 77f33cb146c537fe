/*
 * Holds a field name with a value, an optional preset text and optional fore and back colors, and
 * records in Dirty whether any of them changed. Each setter marks the change only when the new
 * value differs. Assign copies another instance through those setters, and Clone makes a copy that
 * always starts dirty. ToString prefers the preset text over the value, and CompareTo compares
 * values alone.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace AnalyzerInterface
{
    public class NVP : IXmlSerializable, IComparable
    {
        string _field;
        object _value;
        /// <summary>
        /// Set by every constructor that takes a field and by any change; only the Dirty setter
        /// clears it.
        /// </summary>
        bool _dirty;
        string _stringValue;

        bool _useBackColor;
        bool _useForeColor;
        Color _foreColor=Color.Transparent;
        Color _backColor=Color.Transparent;
        public bool UseBackColor { get { return _useBackColor; } set { _useBackColor = value; } }
        public bool UseForeColor { get { return _useForeColor; } set { _useForeColor = value; } }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void WriteXml(XmlWriter writer)
        {
        }

        public void ReadXml(XmlReader reader)
        {
        }

        public NVP()
        { }

        public NVP(string field)
        {
            _field = field;
            _dirty = true;
        }

        public NVP(string field, object val)
            : this(field)
        {
            _value = val;
        }

        public NVP(string field, object val, string format):this(field,val)
        {
            // Value is already stored, so with format "F2" and value 3.14159 the text is "3.14"; a
            // null value gives an empty string.
            _stringValue = FormatValue(format);
        }

        public NVP(string field, string stringValue, object val)
            : this(field, val)
        {
            _stringValue = stringValue;
        }


        public NVP Assign(NVP nvp)
        {
            Value = nvp.Value;
            StringValue = nvp.StringValue;
            ForeColor = nvp.ForeColor;
            // The Use setters do not mark Dirty, so a difference is added here. Each flag is
            // copied after its color because the color setter switches the flag on, and the
            // source's flag must win.
            _dirty |= UseForeColor != nvp.UseForeColor;
            UseForeColor = nvp.UseForeColor;
            BackColor = nvp.BackColor;
            _dirty |= UseBackColor != nvp.UseBackColor;
            UseBackColor = nvp.UseBackColor;
            return this;
        }

        public NVP Clone()
        {
            NVP res = new NVP(Field);
            res.Assign(this);
            res.Dirty = true;
            return res;
        }

        public bool Dirty { get { return _dirty; } set { _dirty = value; } }
        public string Field { get { return _field; } }
        public object Value
        {
            get { return _value; }
            set
            {
                // Object.Equals compares boxed values by content: storing 5 over 5 leaves Dirty
                // alone, while 5.0 over 5 is a change because the types differ.
                if (!Object.Equals(_value, value))
                {
                    _value = value;
                    _dirty = true;
                }
            }
        }

        public string StringValue
        {
            get
            {
                return _stringValue;
            }
            set
            {
                if (!Object.Equals(_stringValue, value))
                {
                    _stringValue = value;
                    _dirty = true;
                }
            }

        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set
            {
                if (_foreColor != value)
                {
                    _dirty = true;
                    _foreColor = value;
                    // A color change switches its Use flag on; restoring the old color does not
                    // switch it off.
                    _useForeColor = true;
                }
            }
        }

        public Color BackColor {
            get { return _backColor; }
            set
            {
                if (_backColor != value)
                {
                    _dirty = true;
                    _backColor = value;
                    _useBackColor = true;
                }
            }
        }


        public string FormatValue(string format)
        {
            if (Value == null)
                return string.Empty;

            return String.Format(String.Format("{{0:{0}}}",format), Value);
        }
        public override string ToString()
        {
           
            if (StringValue != null)
                return StringValue;

            if (Value != null)
                return Value.ToString();

            return string.Empty;
        }

        public Int32 CompareTo(object obj)
        {
            NVP nvp=obj as NVP;
            if (nvp == null)
                return 0;
            // Values are compared only when both are IComparable and of the same runtime type;
            // otherwise, as with a non-NVP argument, the result is 0.
            if (Value is IComparable && nvp.Value is IComparable && Value.GetType()==nvp.Value.GetType())
                return ((IComparable)Value).CompareTo(nvp.Value);
            return 0;
        }
    }
}
