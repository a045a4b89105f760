/*
 * Holds the two settings of an add-group-contact directive, a group name and a contact path, in
 * the directive's property collection, with setters that return the directive for chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class AddGroupContactDirective : Directive
    {
        [Bindable(true)]
        public string GroupName()
        {
            // The keys here are string literals, not Names constants, so a getter and its setter
            // must be renamed together to keep reading what was written.
            return Properties.String("GroupName");
        }

        public AddGroupContactDirective GroupName(string groupName)
        {
            Properties.String("GroupName", groupName);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string ContactPath()
        {
            return Properties.String("ContactPath");
        }

        public AddGroupContactDirective ContactPath(string contactPath)
        {
            Properties.String("ContactPath", contactPath);
            return this;
        }

        public AddGroupContactDirective()
            : base(Names.AddGroupContact)
        {
        }

        public AddGroupContactDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        public static class Names
        {
            public const string AddGroupContact = "AddGroupContact";
        }
    }
}
