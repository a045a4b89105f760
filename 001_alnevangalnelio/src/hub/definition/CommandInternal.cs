/*
 * Holds two internal command switches, FillClearedChildren and SkipValidate, in a node named
 * Internal. That is the name Command.onPropertiesSet looks up to find it again.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class CommandInternal : Propertied
    {
        #region Construction
        public CommandInternal() : base("Internal")
        {

        }

        public CommandInternal(PropertyCollection properties) : base(properties) { }
        #endregion
        #region Fields

        [Bindable(BindableSupport.Yes)]
        public bool FillClearedChildren()
        {
            // Unset reads as false, so Value is never null here.
            return Properties.BoolOrDefault("FillClearedChildren", false).Value;
        }

        /// <summary>
        /// The parameter is named disable but its value is stored unchanged as FillClearedChildren;
        /// true turns the switch on.
        /// </summary>
        public CommandInternal FillClearedChildren(bool disable)
        {
            Properties.Bool("FillClearedChildren", disable);

            return this;
        }
        [Bindable(BindableSupport.Yes)]
        public bool SkipValidate()
        {
            return Properties.BoolOrDefault("SkipValidate", false).Value;
        }

        /// <summary>
        /// As above, the value is stored as given; true means SkipValidate is on.
        /// </summary>
        public CommandInternal SkipValidate(bool disable)
        {
            Properties.Bool("SkipValidate", disable);

            return this;
        }
        #endregion
    }
}
