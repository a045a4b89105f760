using Newtonsoft.Json;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Describes a drop down list context to default the new dialog to.
    /// </summary>
    public class ListContext
    {
        /// <summary>
        /// Both values are plain strings with no defaults; they stay null until set.
        /// </summary>
        private string _label;
        private string _parentAppName;

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        /// <value>
        /// The label.
        /// </value>
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// Gets or sets the name of the app.
        /// </summary>
        /// <value>
        /// The name of the app.
        /// </value>
        public string ParentAppName
        {
            get { return _parentAppName; }
            set { _parentAppName = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListContext"/> class.
        /// </summary>
        public ListContext()
        {
        }
    }
}
