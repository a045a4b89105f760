/*
 * Reads the scalar settings with their defaults, then the optional child parts: multi-select
 * settings, default entity settings, grid styles and three panels. Each part goes to its own
 * loader and is touched only when its element is present. Writing follows the same order; it skips
 * null parts and an empty grid style list. Unlike the other loaders here, neither method calls the
 * base version.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    /// Loads and saves data grid settings under the names of DataGridSettingsXml.
    /// </summary>
    public class DataGridSettingsLoader : LoaderBase<DataGridSettings>
    {
        #region Public Constructors

        public DataGridSettingsLoader()
            : base( DataGridSettingsXml.DataGridSettings, DataGridSettingsXml.DataGridSettings )
        {
        }

        #endregion

        #region Protected Methods

        protected override void createFromXml( XElement appResourceXml
                                             , DataGridSettings appResource )
        {
            // EditView has no fallback. Searchable falls back to BooleanType.Default and
            // AllowMultiSelect to false, and createXml passes the same values as its defaults.
            appResource.EditView         = appResourceXml.GetString( DataGridSettingsXml.EditView );
            appResource.Searchable       = appResourceXml.GetEnum<BooleanType>( DataGridSettingsXml.Searchable, BooleanType.Default );
            appResource.AllowMultiSelect = appResourceXml.GetBool( DataGridSettingsXml.AllowMultiSelect, false );
            // Assigned whatever the loader returns, with no null check; ActionLoader instead keeps
            // the existing collection when the result is null.
            appResource.Parameters       = new ParameterCollectionLoader().CreateFromParentXml( appResourceXml, DataGridSettingsXml.Parameters );

            // One local is reused for each optional child element in turn.
            XElement element = appResourceXml.Element( DataGridSettingsXml.MultiSelectSettings );
            if ( element != null )
            {
                appResource.MultiSelectSettings = new MultiSelectSettingsLoader().CreateFromXml( element );
            }

            element = appResourceXml.Element( DataGridSettingsXml.DefaultEntitySettings );
            if ( element != null )
            {
                appResource.DefaultEntitySettings = new DefaultEntitySettingsLoader().CreateFromXml( element );
            }

            element = appResourceXml.Element( DataGridSettingsXml.GridStyles );
            if ( element != null )
            {
                // Styles are appended to the existing list, not put in its place, so styles
                // already present stay. Only children named GridStyle are read.
                foreach ( XElement gridStyleXml in element.Elements( DataGridSettingsXml.GridStyle ) )
                {
                    appResource.GridStyles.Add( GridStyleLoader.CreateGridStyleFromXml( gridStyleXml ) );
                }
            }

            // One PanelLoader serves all three panels, which are told apart only by their element
            // names.
            var panelLoader = new PanelLoader();
            if ( ( element = appResourceXml.Element( DataGridSettingsXml.EditPanel ) ) != null )
            {
                appResource.EditPanel = panelLoader.CreateFromXml( element );
            }
            if ( ( element = appResourceXml.Element( DataGridSettingsXml.AddPanel ) ) != null )
            {
                appResource.AddPanel = panelLoader.CreateFromXml( element );
            }
            if ( ( element = appResourceXml.Element( DataGridSettingsXml.ViewPanel ) ) != null )
            {
                appResource.ViewPanel = panelLoader.CreateFromXml( element );
            }
        }

        protected override void createXml( DataGridSettings appResource
                                         , XElement appResourceXml )
        {
            appResourceXml.SetValue( DataGridSettingsXml.EditView, appResource.EditView );
            appResourceXml.SetValue( DataGridSettingsXml.Searchable, appResource.Searchable, BooleanType.Default );
            appResourceXml.SetValue( DataGridSettingsXml.AllowMultiSelect, appResource.AllowMultiSelect, false );

            // Written unconditionally; whether a null or empty collection produces an element is
            // decided by ParameterCollectionLoader.
            new ParameterCollectionLoader().CreateInParentXml( appResourceXml, DataGridSettingsXml.Parameters, appResource.Parameters );

            if ( appResource.MultiSelectSettings != null )
            {
                appResourceXml.Add( new MultiSelectSettingsLoader().CreateXml( appResource.MultiSelectSettings, DataGridSettingsXml.MultiSelectSettings ) );
            }
            if ( appResource.DefaultEntitySettings != null )
            {
                appResourceXml.Add( new DefaultEntitySettingsLoader().CreateXml( appResource.DefaultEntitySettings, DataGridSettingsXml.DefaultEntitySettings ) );
            }
            // A null or empty list writes no GridStyles element; on reading, the list is then left
            // as it was.
            if ( appResource.GridStyles != null && appResource.GridStyles.Count > 0 )
            {
                var gridStylesXml = new XElement( DataGridSettingsXml.GridStyles );
                foreach ( GridStyle gridStyle in appResource.GridStyles )
                {
                    gridStylesXml.Add( GridStyleLoader.CreateGridStyleXml( gridStyle ) );
                }
                appResourceXml.Add( gridStylesXml );
            }

            // Panels are written Edit, Add, View, the same order as the read. Reading looks each
            // one up by name, so loading does not depend on this order.
            var panelLoader = new PanelLoader();
            if ( appResource.EditPanel != null )
            {
                appResourceXml.Add( panelLoader.CreateXml( appResource.EditPanel, DataGridSettingsXml.EditPanel ) );
            }
            if ( appResource.AddPanel != null )
            {
                appResourceXml.Add( panelLoader.CreateXml( appResource.AddPanel, DataGridSettingsXml.AddPanel ) );
            }
            if ( appResource.ViewPanel != null )
            {
                appResourceXml.Add( panelLoader.CreateXml( appResource.ViewPanel, DataGridSettingsXml.ViewPanel ) );
            }
        }

        #endregion
    }
}
