/*
 * One statistic entry: a typed value string with its own label and description text. Every member
 * is a plain settable property with no checks, so a new instance has null strings and the type's
 * default value.
 */
namespace alnevan.galnelio.app
{
    public class AppStatisticAttribute
    {
        private AppStatisticAttributeType _type;


        public AppStatisticAttributeType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _value;
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        private string _valueDescription;
        public string ValueDescription
        {
            get { return _valueDescription; }
            set { _valueDescription = value; }
        }

        private string _valueLabel;
        public string ValueLabel
        {
            get { return _valueLabel; }
            set { _valueLabel = value; }
        }
    }
}
