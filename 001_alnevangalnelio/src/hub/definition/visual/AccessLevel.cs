/*
 * Pairs two flags, IsVisible and CanEdit, stored under literal keys in a property collection
 * rooted at "AccessLevel"; each setter returns the instance for chaining.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

#nullable enable

namespace alnevan.galnelio.hub.definition.visual
{
    [System.ComponentModel.Bindable(true)]
    public class AccessLevel : Propertied
    {
        /// <summary>
        /// An unset value reads as false: false is passed as the default, and ?? false also covers
        /// a null result. CanEdit follows the same rule.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        [PathEditor]
        public bool IsVisible() => Properties.BoolOrDefault("IsVisible", false) ?? false;
        public AccessLevel IsVisible(bool isVisible)
        {
            Properties.Bool("IsVisible", isVisible);
            return this;
        }

        [System.ComponentModel.Bindable(true)]
        [PathEditor]
        public bool CanEdit() => Properties.BoolOrDefault("CanEdit", false) ?? false;

        public AccessLevel CanEdit(bool canEdit)
        {
            Properties.Bool("CanEdit", canEdit);
            return this;
        }

        public AccessLevel() : base("AccessLevel")
        {
        }

        public AccessLevel(PropertyCollection properties) : base(properties)
        {
        }
    }
}
