/*
 * A key/value text pair marked Bindable and loaded through LabelLoader; Culture stores these by
 * key.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.culture.loader;
using System.ComponentModel;

namespace alnevan.galnelio.culture
{
    [Bindable(true)]
    [Loader(typeof(LabelLoader))]
    public class Label
    {
        private string _key;
        [Bindable(true)]
        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        private string _value;
        [Bindable(true)]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public Label() {}

        /// <summary>
        /// A field-by-field copy, used by Culture's copy constructor so that copied cultures share
        /// no Label instances.
        /// </summary>
        public Label(Label label)
        {
            Key = label.Key;
            Value = label.Value;
        }
    }
}
