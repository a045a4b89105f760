/*
 * Wraps a reference-type value with a display name for selection lists, raising change
 * notification when either changes. ToString returns Name, so text built from ToString shows the
 * name. Used as a PromptSelectionViewModel item, it would place Name in that prompt's Input.
 */
using Caliburn.Micro;

namespace alnevan.resourcebuilder.kBuilder.Shell
{
    /// <summary>
    /// Represents a CLR object that can be selected in user interface
    /// </summary>
    public class SelectionViewModel<T> : PropertyChangedBase where T : class
    {
        private string _name;
        private T _value;

        public string Name
        {
            get { return _name; }
            set 
            {
                if (this._name != value)
                {
                    this._name = value;
                    this.NotifyOfPropertyChange("Name");
                };
            }
        }

        public T Value
        {
            get { return _value; }
            set 
            {
                // With the class constraint, != is reference inequality here, so an equal but
                // distinct object still counts as a change.
                if (this._value != value)
                {
                    this._value = value;
                    this.NotifyOfPropertyChange("Value");
                }
            }
        }

        public override string ToString()
        {
            // Returns null when Name is unset.
            return this.Name;
        }
    }
}
