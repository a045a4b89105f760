/*
 * A setting that holds a list of strings; Copy clones it through the copy constructor.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using alnevan.galnelio.data;
using alnevan.galnelio.domain;

namespace alnevan.galnelio.setting
{
    [Bindable(true)]
    public class TextValuesSetting : Setting
    {
        private List<string> _values;

        /// <summary>
        /// Starts with an empty list so the loader can append values read from XML.
        /// </summary>
        public TextValuesSetting()
        {
            Values = new List<string>();
        }

        public TextValuesSetting(TextValuesSetting textValuesSetting) : base(textValuesSetting)
        {
            // ToList builds a new list, so adding to the copy leaves the source's list untouched.
            Values = textValuesSetting.Values.ToList();
        }


        [Bindable(true)]
        public List<string> Values
        {
            get { return _values; }
            set { _values = value; }
        }

        public override Setting Copy()
        {
            return new TextValuesSetting(this);
        }

    }
}
