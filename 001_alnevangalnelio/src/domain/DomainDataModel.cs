/*
 * Holds one keyed, named data value. It has separate slots for a boolean, a 64-bit integer, a
 * string and an XML element, plus a DataType string. Every property passes straight through to its
 * backing field with no validation.
 */
using System.Xml.Linq;

namespace alnevan.galnelio.domain
{
    public class DomainDataModel
    {
        public string DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public bool ValueBoolean
        {
            get { return _valueBoolean; }
            set { _valueBoolean = value; }
        }
        public long ValueInt
        {
            get { return _valueInt; }
            set { _valueInt = value; }
        }
        public string ValueString
        {
            get { return _valueString; }
            set { _valueString = value; }
        }

        public XElement ValueXml
        {
            get { return _valueXml; }
            set { _valueXml = value; }
        }


        /// <summary>
        /// None of the setters read _dataType, so any mix of the value slots can be filled at once.
        /// Slots that are never set keep their defaults: false, 0 or null.
        /// </summary>
        private string _dataType;
        private string _key;
        private string _name;
        private bool _valueBoolean;
        private long _valueInt;
        private string _valueString;
        private XElement _valueXml;



    }
}
