/*
 * Names one item to install along with its install type, both bindable. The copy constructor
 * assigns the two values from the source.
 */
using System.ComponentModel;

namespace alnevan.galnelio.app
{
    [Bindable(true)]
    public class InstallDelivery
    {
        public InstallDelivery()
        {
        }

        /// <summary>
        /// Both values are assigned directly; no list or nested object needs copying.
        /// </summary>
        public InstallDelivery(InstallDelivery installDelivery)
        {
            this.Type = installDelivery.Type;
            this.Name = installDelivery.Name;
        }

        private InstallType _type;

        [Bindable(true)]
        public InstallType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _name;

        [Bindable(true)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
