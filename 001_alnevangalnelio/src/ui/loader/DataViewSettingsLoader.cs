/*
 * Converts data view settings between a DataViewSettings object and XML through the LoaderBase
 * hooks. A view holds a ShowHeader flag and three optional parts. Grid settings go to
 * DataGridSettingsLoader, header settings go to DataViewHeaderSettingsLoader, and grid styles are
 * converted one by one by GridStyleLoader inside a GridStyles wrapper element.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    ///   Loads and Saves DataView component settings.
    /// </summary>
    public class DataViewSettingsLoader : LoaderBase<DataViewSettings>
    {
        #region Public Constructors

        public DataViewSettingsLoader()
            : base( DataViewSettingsXml.DataViewSettings, DataViewSettingsXml.DataViewSettings )
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        ///   Converts the provided DataView settings Xml to a DataView settings object.
        /// </summary>
        protected override void createFromXml( XElement dataViewSettingsXml
                                             , DataViewSettings dataViewSettings )
        {
            // ShowHeader is read with no explicit fallback, while createXml writes it with false
            // as the default.
            dataViewSettings.ShowHeader = dataViewSettingsXml.GetBool( DataViewSettingsXml.ShowHeader );

            // Grid settings and header settings are each optional. A missing element leaves that
            // property as it was, and each element found gets a new loader.
            var dataGridSettingsElement = dataViewSettingsXml.Element( DataViewSettingsXml.DataGridSettings );

            if ( dataGridSettingsElement != null )
            {
                var loader = new DataGridSettingsLoader();
                DataGridSettings dataGridSettings = loader.CreateFromXml( dataGridSettingsElement );

                dataViewSettings.DataGridSettings = dataGridSettings;
            }

            var headerSettingsElement = dataViewSettingsXml.Element( DataViewSettingsXml.HeaderSettings );

            if ( headerSettingsElement != null )
            {
                var loader = new DataViewHeaderSettingsLoader();
                DataViewHeaderSettings headerSettings = loader.CreateFromXml( headerSettingsElement );

                dataViewSettings.HeaderSettings = headerSettings;
            }
    
            XElement gridStyles = dataViewSettingsXml.Element( DataGridSettingsXml.GridStyles );
            if ( gridStyles != null )
            {
                // Only children named GridStyle are read, and each is appended in document order
                // to the existing GridStyles collection; other children of the wrapper are
                // ignored.
                foreach ( XElement gridStyleElem in gridStyles.Elements( DataGridSettingsXml.GridStyle ) )
                {
                    dataViewSettings.GridStyles.Add( GridStyleLoader.CreateGridStyleFromXml( gridStyleElem ) );
                }
            }
        }


        /// <summary>
        ///   Converts the provided DataView settings to a DataView settings Xml.
        /// </summary>
        protected override void createXml( DataViewSettings dataViewSettings
                                         , XElement dataViewSettingsXml )
        {
            dataViewSettingsXml.SetValue( DataViewSettingsXml.ShowHeader, dataViewSettings.ShowHeader, false );

            // Children are added in the order grid settings, header settings, grid styles; reading
            // finds them by name, so this order does not matter.
            if ( dataViewSettings.DataGridSettings != null )
            {
                var loader = new DataGridSettingsLoader();
                XElement dataGridSettingsXml = loader.CreateXml( dataViewSettings.DataGridSettings );

                dataViewSettingsXml.Add( dataGridSettingsXml );
            }

            if ( dataViewSettings.HeaderSettings != null )
            {
                var loader = new DataViewHeaderSettingsLoader();
                XElement headerSettingsXml = loader.CreateXml( dataViewSettings.HeaderSettings );

                dataViewSettingsXml.Add( headerSettingsXml );
            }


            // The wrapper is written only when there is at least one style. An empty list produces
            // no element, and reading that XML back then adds no styles.
            if ( dataViewSettings.GridStyles.Count > 0 )
            {
                XElement gridStylesXml = new XElement( DataGridSettingsXml.GridStyles );
                foreach ( GridStyle style in dataViewSettings.GridStyles )
                {
                    gridStylesXml.Add( GridStyleLoader.CreateGridStyleXml( style ) );
                }

                dataViewSettingsXml.Add( gridStylesXml );
            }
        }

        #endregion
    }
}
