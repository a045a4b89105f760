/*
 * Converts a data view's header settings to and from an element named HeaderSettings, writing each
 * value as an attribute. AllowPrinting and AllowCharting are stored as enum names, and a missing
 * value falls back to the name of BooleanType.Default, which is parsed back to that value.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    public class DataViewHeaderSettingsLoader
    {
        #region Public Methods

        public DataViewHeaderSettings CreateFromXml( XElement dataViewHeaderXml )
        {
            var dataViewHeaderSettings = new DataViewHeaderSettings
            {
                SearchAction            = dataViewHeaderXml.GetString( DataViewSettingsXml.SearchAction ),
                ShowSettingsConfig      = dataViewHeaderXml.GetBool( DataViewSettingsXml.ShowSettingsConfig ),
                AllowPrinting           = EnumHelper<BooleanType>.Parse( dataViewHeaderXml.GetString( DataViewSettingsXml.AllowPrinting, BooleanType.Default.ToString() ) ),
                AllowCharting           = EnumHelper<BooleanType>.Parse( dataViewHeaderXml.GetString( DataViewSettingsXml.AllowCharting, BooleanType.Default.ToString() ) )
            };

            return dataViewHeaderSettings;
        }

        /// <summary>
        /// Each call creates a new element under the name that DataViewSettingsLoader looks up. A
        /// null SearchAction adds no attribute, because SetAttributeValue with a null value does
        /// not keep the attribute.
        /// </summary>
        public XElement CreateXml( DataViewHeaderSettings dataViewHeader )
        {
            XElement dataViewHeaderXml = new XElement( DataViewSettingsXml.HeaderSettings );

            dataViewHeaderXml.SetAttributeValue( DataViewSettingsXml.SearchAction, dataViewHeader.SearchAction );
            dataViewHeaderXml.SetAttributeValue( DataViewSettingsXml.ShowSettingsConfig, dataViewHeader.ShowSettingsConfig );

            dataViewHeaderXml.SetAttributeValue( DataViewSettingsXml.AllowPrinting, dataViewHeader.AllowPrinting.ToString() );
            dataViewHeaderXml.SetAttributeValue( DataViewSettingsXml.AllowCharting, dataViewHeader.AllowCharting.ToString() );

            return dataViewHeaderXml;
        }

        #endregion
    }
}
