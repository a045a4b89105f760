/*
 * Describes an enabled app by name, label and description, each marked Bindable, plus an attached
 * AppConfiguration. The configuration property has no Bindable mark, so it sits outside the set of
 * bindable members.
 */
using alnevan.galnelio.configuration;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
    [Bindable(true)]
    public class EnabledApp
    {
        private string _name;

        [Bindable(true)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        private string _label;

        [Bindable(true)]
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
        
        private string _description;

        [Bindable(true)]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Held by reference; nothing in this class copies or checks it.
        /// </summary>
        private AppConfiguration _appConfiguration;

        public AppConfiguration AppConfiguration
        {
            get { return _appConfiguration; }
            set { _appConfiguration = value; }
        }
    }
}
