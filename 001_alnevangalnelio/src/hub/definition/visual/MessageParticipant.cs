/*
 * Configures a message participant picker built on a query field. It has flags for adding people,
 * external contacts, unresolved entries, groups and project directory contacts, plus a selection
 * mode. Each getter reads its own key from the shared properties with a fixed default, and each
 * setter writes that key and returns the field for chaining.
 */
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class MessageParticipant : QueryField<MessageParticipant>, IAppPartReference
    {
        #region Constructors
        public MessageParticipant() : base("MessageParticipant")
        {
        }

        public MessageParticipant(PropertyCollection properties) : base(properties)
        {
        }
        #endregion

        #region Properties
        public override string Type
        {
            get { return "MessageParticipant"; }
        }

        [Bindable(true)]
        public bool AddPersonEnabled()
        {
            // BoolOrDefault yields a nullable bool. The trailing ?? false turns a null result into
            // false, so an unset key reads as off.
            return Properties.BoolOrDefault("AddPersonEnabled", false) ?? false;
        }

        public MessageParticipant AddPersonEnabled(bool addPersonEnabled)
        {
            Properties.Bool("AddPersonEnabled", addPersonEnabled);
            return this;
        }

        [Bindable(true)]
        public bool AllowExternalContacts()
        {
            return Properties.BoolOrDefault("AllowExternalContacts", false) ?? false;
        }

        public MessageParticipant AllowExternalContacts(bool allowExternalContacts)
        {
            Properties.Bool("AllowExternalContacts", allowExternalContacts);
            return this;
        }

        [Bindable(true)]
        public bool AllowUnresolved()
        {
            return Properties.BoolOrDefault("AllowUnresolved", false) ?? false;
        }

        public MessageParticipant AllowUnresolved(bool addPersonEnabled)
        {
            Properties.Bool("AllowUnresolved", addPersonEnabled);
            return this;
        }

        [Bindable(true)]
        public SelectionMode SelectionMode()
        {
            // The enum is qualified as visual.SelectionMode because the method named SelectionMode
            // would otherwise be found first and SelectionMode.Default would not resolve to the
            // enum.
            return Properties.EnumOrDefault<SelectionMode>("SelectionMode", visual.SelectionMode.Default);
        }

        public MessageParticipant SelectionMode(SelectionMode selectionMode)
        {
            Properties.Enum("SelectionMode", selectionMode);
            return this;
        }

        [Bindable(true)]
        public bool? ProjectDirectoryContactsAvailable()
        {
            // Null is passed as the default, so unlike the other flags this one has three states:
            // true, false, or not set.
            return Properties.BoolOrDefault("ProjectDirectoryContactsAvailable", null);
        }

        public MessageParticipant ProjectDirectoryContactsAvailable(bool hasProjectDirectoryContacts)
        {
            Properties.Bool("ProjectDirectoryContactsAvailable", hasProjectDirectoryContacts);
            return this;
        }

        [Bindable(true)]
        public bool AllowGroups()
        {
            // Groups default to allowed: an unset key reads as true. This is the only flag in this
            // class whose default is true.
            return Properties.BoolOrDefault("AllowGroups", true) ?? true;
        }

        public MessageParticipant AllowGroups(bool allowGroups)
        {
            Properties.Bool("AllowGroups", allowGroups);
            return this;
        }
        #endregion
    }
}
