/*
 * A setting that holds one string; Copy clones it through the copy constructor, which runs the
 * base copy constructor and then copies Value.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using alnevan.galnelio.data;
using alnevan.galnelio.domain;

namespace alnevan.galnelio.setting
{
    [Bindable(true)]
    public class TextSetting : Setting
    {
        private string _value;

        public TextSetting()
        {
        }

        public TextSetting(TextSetting textSetting) : base(textSetting)
        {
            // Strings are immutable, so sharing the reference keeps the copy independent.
            Value = textSetting.Value;
        }

        [Bindable(true)]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public override Setting Copy()
        {
            return new TextSetting(this);
        }
        
    }
}
