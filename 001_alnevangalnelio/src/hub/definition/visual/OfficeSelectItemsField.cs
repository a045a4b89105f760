/*
 * Adds a company path to an items field named OfficeSelect. The path's editor attribute is given
 * alnevan_CompanyManager.alnevan_Company and a null type. The getter and setter work directly on
 * the shared properties, and the setter returns the field for chaining.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class OfficeSelectItemsField : ItemsField<OfficeSelectItemsField>
    {
        #region Properties
        [Bindable(true)]
        [PathEditor("alnevan_CompanyManager.alnevan_Company", (Type)null)]
        public string CompanyPath()
        {
            return Properties.String(Names.CompanyPath);
        }

        public OfficeSelectItemsField CompanyPath(string path)
        {
            Properties.String(Names.CompanyPath, path);
            return this;
        }
        #endregion

        #region Constructors
        public OfficeSelectItemsField() : base(Names.OfficeSelect)
        {
        }

        public OfficeSelectItemsField(PropertyCollection properties) : base(properties)
        {
        }
        #endregion

        #region Methods
        #endregion

        #region Nested types

        private static class Names
        {
            public const string OfficeSelect = "OfficeSelect";
            public const string CompanyPath = "CompanyPath";

		}
        #endregion
    }
}
