/*
 * Describes a configured field: an attribute name, label, link and attachment flags, base entity
 * definition, output type, and a list of attribute/text pairs held as FieldValue objects. Both
 * types offer copy constructors that build independent objects. Field copies its values one by one
 * through FieldValue's copy constructor.
 */
using System.Linq;

using alnevan.galnelio.loader;

namespace alnevan.galnelio.configuration
{
    public class Field
    {
        private string _attribute;
        private bool _isLink;
        private bool _isAttached;
        private System.Collections.Generic.List<FieldValue> _fieldValues;
        private string _label;
        private string _baseEntityDef;

        public string Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        public bool IsLink
        {
            get { return _isLink; }
            set { _isLink = value; }
        }

        public bool IsAttached
        {
            get { return _isAttached; }
            set { _isAttached = value; }
        }

        /// <summary>
        /// Creates the list on first read when the backing field is null, so this property never
        /// returns null, even after null has been assigned.
        /// </summary>
        public System.Collections.Generic.List<FieldValue> FieldValues
        {
            get
            {
                if (_fieldValues == null)
                    _fieldValues = new System.Collections.Generic.List<FieldValue>();
                return _fieldValues;
            }
            set { _fieldValues = value; }
        }

        public FieldOutputType OutputType { get; set; }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string BaseEntityDef
        {
            get { return _baseEntityDef; }
            set { _baseEntityDef = value; }
        }

        public Field()
        {
            FieldValues = new System.Collections.Generic.List<FieldValue>();
        }

        /// <summary>
        /// Copies scalar values directly and deep-copies the value list. When the source has a null
        /// or empty list, the new backing field stays null until the FieldValues getter creates an
        /// empty list.
        /// </summary>
        public Field(Field copy)
        {
            Attribute = copy.Attribute;
            Label = copy.Label;
            IsLink = copy.IsLink;
            IsAttached = copy.IsAttached;
            BaseEntityDef = copy.BaseEntityDef;
            OutputType = copy.OutputType;

            // Reads the source's backing field instead of its property, so copying does not create
            // an empty list on the source as a side effect.
            if (copy._fieldValues?.Any() ?? false)
            {
                _fieldValues = new System.Collections.Generic.List<FieldValue>();
                foreach (FieldValue fieldValue in copy._fieldValues)
                {
                    _fieldValues.Add(new FieldValue(fieldValue));
                }
            }

        }
    }

    public class FieldValue
    {
        private string _text;
        private string _attribute;
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public string Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        public FieldValue()
        {
        }

        public FieldValue(FieldValue value)
        {
            Text = value.Text;
            Attribute = value.Attribute;
        }

    }
}
