/*
 * Configures an office picker built on a query field. It has a selection mode, a company path
 * edited with a path editor, and a flag for including addresses. Values live in the shared
 * properties under the keys in Names. Getters apply defaults and setters return the field for
 * chaining.
 */
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class OfficeSelect : QueryField<OfficeSelect>, IAppPartReference
    {
        #region Constructors
        public OfficeSelect() : base("OfficeSelect")
        {
        }

        public OfficeSelect(PropertyCollection properties) : base(properties)
        {
        }
        #endregion

        #region Properties
        public override string Type
        {
            get { return "OfficeSelect"; }
        }

        [Bindable(true)]
        public SelectionMode SelectionMode()
        {
            // The enum is qualified through the namespace because this class's SelectionMode
            // method would otherwise be found first.
            return Properties.EnumOrDefault<SelectionMode>(Names.SelectionMode, visual.SelectionMode.Default);
        }

        public OfficeSelect SelectionMode(SelectionMode selectionMode)
        {
            Properties.Enum(Names.SelectionMode, selectionMode);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string CompanyPath()
        {
            // The stored string is returned without any default.
            return Properties.String(Names.CompanyPath);
        }

        public OfficeSelect CompanyPath(string path)
        {
            Properties.String(Names.CompanyPath, path);
            return this;
        }

        [Bindable(true)]
        public bool IncludeAddress()
        {
            // An unset key reads as false, meaning addresses are not included.
            return Properties.BoolOrDefault(Names.IncludeAddress, false).Value;
        }

        public OfficeSelect IncludeAddress(bool value)
        {
            Properties.Bool(Names.IncludeAddress, value);
            return this;
        }
        #endregion
        #region Nested types

        private static class Names
        {
            public const string OfficeSelect = "OfficeSelect";
            public const string SelectionMode = "SelectionMode";
            public const string CompanyPath = "CompanyPath";
            public const string IncludeAddress = "IncludeAddress";
        }
        #endregion

    }
}
