using System;
using alnevan.galnelio.loader;
using alnevan.galnelio.ui.loader;
using Newtonsoft.Json;
namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Describes a drop down list item option
    /// </summary>
    ///
    [Loader(typeof(ListItemOptionLoader))]
    public class ListItemOption
    {
        private String _value;
        private String _label;

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public String Value
        {
            // The stored value; Label is the text shown for it.
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>
        /// The label.
        /// </value>
        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListItemOption"/> class.
        /// </summary>
        public ListItemOption()
        {
        }

        /// <summary>
        /// Copies both strings; there is no null check, so a null option throws.
        /// </summary>
        public ListItemOption(ListItemOption option)
        {
            Label = option.Label;
            Value = option.Value;
        }
    }
}
