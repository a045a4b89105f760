/*
 * Converts DataTag resources between objects and XML on top of AppResourceLoaderBase, whose own
 * createFromXml and createXml run first so the shared resource parts are handled before the tag's
 * own. A tag carries an entity key, labels, several BooleanType flags, a validation mode,
 * attribute groups and two optional conditions. Each condition is stored inside a wrapper element
 * named DataTag.DisabledWhen or DataTag.RequiredOnly, and on reading it is rebuilt through
 * ConditionFactory from the wrapper's first child element.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.attributegroup;
using alnevan.galnelio.common;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    /// <summary>
    ///   Loads and Saves DataTags.
    /// </summary>
    public class DataTagLoader : AppResourceLoaderBase<DataTag>
    {
        #region Static Fields

        /// <summary>
        /// A single EntityKeyLoader is shared by every instance. It is created once in the static
        /// constructor and used when reading keys.
        /// </summary>
        private static EntityKeyLoader _entityKeyLoader;

        #endregion

        #region Static Constructors

        static DataTagLoader()
        {
            _entityKeyLoader = new EntityKeyLoader();
        }

        #endregion

        #region Public Constructors

        public DataTagLoader()
            : base( "DataTag"
                  , "DataTags" )
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        ///   Converts the provided DataTag Xml to an DataTag object.
        /// </summary>
        protected override void createFromXml( XElement dataTagXml
                                             , DataTag dataTag )
        {
            base.createFromXml( dataTagXml, dataTag );

            // The Key element is optional when reading; without it, the tag's Key keeps its prior
            // value.
            if ( dataTagXml.Element( "Key" ) != null )
            {
                dataTag.Key = _entityKeyLoader.CreateFromXml( dataTagXml.Element( "Key" ) );
            }

            // The BooleanType flags fall back to BooleanType.Default when missing, and the plain
            // bool AlwaysValidateIsRequired falls back to false.
            dataTag.Label                    = dataTagXml.GetString( "Label" );
            dataTag.CultureLabelKey          = dataTagXml.GetString( "CultureLabelKey" );
            dataTag.IsRequired               = dataTagXml.GetEnum<BooleanType>( "IsRequired", BooleanType.Default );
            dataTag.IsRequiredLocked         = dataTagXml.GetEnum<BooleanType>( "IsRequiredLocked", BooleanType.Default );
            dataTag.AlwaysValidateIsRequired = dataTagXml.GetBool( "AlwaysValidateIsRequired", false );
            dataTag.IsVisible                = dataTagXml.GetEnum<BooleanType>( "IsVisible", BooleanType.Default );
            dataTag.IsConfigurable           = dataTagXml.GetEnum<BooleanType>( "IsConfigurable", BooleanType.Default );
            dataTag.ConfigDisplayLabel       = dataTagXml.GetString( "ConfigDisplayLabel" );

            // A missing or Default mode does not overwrite ValidationMode, so the value the
            // DataTag already holds is kept. createXml leaves out a Default mode, so a round trip
            // keeps the two in step.
            var validationMode = dataTagXml.GetEnum<DataTagValidationMode>( "ValidationMode", DataTagValidationMode.Default );
            if ( validationMode != DataTagValidationMode.Default )
                dataTag.ValidationMode = validationMode;

            // Attribute groups are rebuilt by wrapping the DataTag.AttributeGroups element in a
            // PropertyCollection; when that element is absent, AttributeGroups is left as it was.
            var attributeGroupsElement = dataTagXml.Element( "DataTag.AttributeGroups" );

            if ( attributeGroupsElement != null )
            {
                var propertyCollection = new PropertyCollection(attributeGroupsElement);
                dataTag.AttributeGroups = new AttributeGroupCollection( propertyCollection );
            }

            XElement disabledWhenElement = dataTagXml.Element( "DataTag.DisabledWhen" );
            if ( disabledWhenElement != null )
            {
                // Only the first child element becomes the condition and any further children are
                // ignored; an empty wrapper leaves DisabledWhen unchanged.
                var conditionElement = disabledWhenElement.Elements().FirstOrDefault();
                if ( conditionElement != null )
                {
                    dataTag.DisabledWhen = ConditionFactory.CreateCondition( new PropertyCollection( conditionElement ) );
                }
            }

            XElement requiredOnlyElement = dataTagXml.Element( "DataTag.RequiredOnly" );
            if ( requiredOnlyElement != null )
            {
                // Same first-child rule as for DisabledWhen.
                var conditionElement = requiredOnlyElement.Elements().FirstOrDefault();
                if ( conditionElement != null )
                {
                    dataTag.RequiredOnly = ConditionFactory.CreateCondition( new PropertyCollection( conditionElement ) );
                }
            }
        }


        /// <summary>
        ///   Converts the provided DataTag to an DataTag Xml.
        /// </summary>
        protected override void createXml( DataTag dataTag
                                         , XElement dataTagXml )
        {
            base.createXml( dataTag, dataTagXml );

            // The key is added for every tag, before the scalar values, using a new
            // EntityKeyLoader.
            var entityKeyLoader = new EntityKeyLoader();
            dataTagXml.Add( entityKeyLoader.CreateXml( dataTag.Key ) );
            
            dataTagXml.SetValue( "Label", dataTag.Label );
            dataTagXml.SetValue( "CultureLabelKey", dataTag.CultureLabelKey );
            // BooleanType flags are set without a default. AlwaysValidateIsRequired passes false,
            // which matches its read fallback.
            dataTagXml.SetValue( "IsRequired", dataTag.IsRequired );
            dataTagXml.SetValue( "IsRequiredLocked", dataTag.IsRequiredLocked );
            dataTagXml.SetValue( "AlwaysValidateIsRequired", dataTag.AlwaysValidateIsRequired, false );
            dataTagXml.SetValue( "IsVisible", dataTag.IsVisible );
            dataTagXml.SetValue( "IsConfigurable", dataTag.IsConfigurable );
            dataTagXml.SetValue( "ConfigDisplayLabel", dataTag.ConfigDisplayLabel );

            if ( dataTag.ValidationMode != DataTagValidationMode.Default )
                dataTagXml.SetValue( "ValidationMode", dataTag.ValidationMode );

            // Attribute groups are written only when there is at least one, by serializing their
            // Properties; an empty collection adds nothing.
            if ( dataTag.AttributeGroups != null && dataTag.AttributeGroups.Any() )
            {
                var cloneGroupAll = dataTag.AttributeGroups.Properties.CreateXml();
                dataTagXml.Add(cloneGroupAll);
            }

            // Written only when set, with the condition's properties as the wrapper's only child,
            // which is the shape that createFromXml reads back with FirstOrDefault.
            if ( dataTag.DisabledWhen != null )
            {
                // the condition is stored as a nested element inside a wrapper element
                var disabledWhenElement = new XElement( "DataTag.DisabledWhen" );
                disabledWhenElement.Add( dataTag.DisabledWhen.Properties.CreateXml() );
                dataTagXml.Add( disabledWhenElement );
            }

            // RequiredOnly uses the same wrapper shape under its own name.
            if ( dataTag.RequiredOnly != null )
            {
                var requiredOnlyElement = new XElement( "DataTag.RequiredOnly" );
                requiredOnlyElement.Add( dataTag.RequiredOnly.Properties.CreateXml() );
                dataTagXml.Add( requiredOnlyElement );
            }
        }

        #endregion

    }
}
