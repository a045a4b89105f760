/*
 * Describes a "ProjectCopy" directive. Its settings are a set of Include flags, source and target
 * partition ids given as expressions, a MergeData flag, an activity log variable name and an
 * optional Copy object. Scalars live in the base property bag under the keys in Names. The Copy
 * object is cached in _copy, and its own property collection is stored under the Copy key.
 * onPropertiesSet rebuilds _copy from that key, and the setters return the directive for chaining.
 */
using alnevan.galnelio.entity.copy;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive
{
    [ Bindable(true) ]
    public class ProjectCopyDirective : Directive<ProjectCopyDirective>
    {
        /// <summary>
        /// Internal rather than private, so other code in the same assembly can use these keys to
        /// read or write this directive's properties. Changing a value changes which stored entry
        /// is addressed.
        /// </summary>
        internal static class Names
        {
            public const string ProjectCopy = "ProjectCopy";
            public const string Copy = "Copy";
            public const string IncludeFiles = "IncludeFiles";
            public const string IncludeFolders = "IncludeFolders";
            public const string IncludeFolderConfig = "IncludeFolderConfig";
            public const string IncludeAppSettings = "IncludeAppSettings";
            public const string IncludeWbsConfig = "IncludeWbsConfig";
            public const string IncludeGroups = "IncludeGroups";
            public const string FromPartitionId = "FromPartitionId";
            public const string ToPartitionId = "ToPartitionId";
            public const string MergeData = "MergeData";
            public const string ActivityLogVariable = "ActivityLogVariable";
        }

        /// <summary>
        /// Cached wrapper over the nested collection stored under the Copy key. It is null until
        /// set through Copy(Copy) or found by onPropertiesSet.
        /// </summary>
        private Copy? _copy;

        [Bindable( true )]
        public bool MergeData()
        {
            // Passes false as the default and unwraps the result with .Value, so this getter
            // returns a plain bool where ProcessDirective's flags return bool?. Each Include
            // getter below follows the same pattern.
            return Properties.BoolOrDefault( Names.MergeData, false ).Value;
        }

        public ProjectCopyDirective MergeData( bool value )
        {
            Properties.Bool( Names.MergeData, value );
            return this;
        }

        [Bindable( true )]
        [VariableEditor]
        public string? ActivityLogVariable()
        {
            return Properties.String( Names.ActivityLogVariable );
        }

        public ProjectCopyDirective ActivityLogVariable( string? value )
        {
            Properties.String( Names.ActivityLogVariable, value );
            return this;
        }

        [Bindable( true )]
        public bool IncludeFiles()
        {
            return Properties.BoolOrDefault( Names.IncludeFiles, false ).Value;
        }

        public ProjectCopyDirective IncludeFiles( bool value )
        {
            Properties.Bool( Names.IncludeFiles, value );
            return this;
        }

        [Bindable( true )]
        public bool IncludeFolders()
        {
            return Properties.BoolOrDefault( Names.IncludeFolders, false ).Value;
        }

        public ProjectCopyDirective IncludeFolders( bool value )
        {
            Properties.Bool( Names.IncludeFolders, value );
            return this;
        }

        [Bindable( true )]
        public bool IncludeFolderConfig()
        {
            return Properties.BoolOrDefault( Names.IncludeFolderConfig, false ).Value;
        }

        public ProjectCopyDirective IncludeFolderConfig( bool value )
        {
            Properties.Bool( Names.IncludeFolderConfig, value );
            return this;
        }

        [Bindable( true )]
        public bool IncludeAppSettings()
        {
            return Properties.BoolOrDefault( Names.IncludeAppSettings, false ).Value;
        }

        public ProjectCopyDirective IncludeAppSettings( bool value )
        {
            Properties.Bool( Names.IncludeAppSettings, value );
            return this;
        }

        [Bindable( true )]
        public bool IncludeWbsConfig()
        {
            return Properties.BoolOrDefault( Names.IncludeWbsConfig, false ).Value;
        }

        public ProjectCopyDirective IncludeWbsConfig( bool value )
        {
            Properties.Bool( Names.IncludeWbsConfig, value );
            return this;
        }

        [Bindable( true )]
        public bool IncludeGroups()
        {
            return Properties.BoolOrDefault( Names.IncludeGroups, false ).Value;
        }

        public ProjectCopyDirective IncludeGroups( bool value )
        {
            Properties.Bool( Names.IncludeGroups, value );
            return this;
        }

        [Bindable( true )]
        [ExpressionEditor]
        public string? FromPartitionId()
        {
            return Properties.String( Names.FromPartitionId );
        }

        public ProjectCopyDirective FromPartitionId( string? value )
        {
            Properties.String( Names.FromPartitionId, value );
            return this;
        }

        [Bindable( true )]
        [ExpressionEditor]
        public string? ToPartitionId()
        {
            return Properties.String( Names.ToPartitionId );
        }

        public ProjectCopyDirective ToPartitionId( string? value )
        {
            Properties.String( Names.ToPartitionId, value );
            return this;
        }

        [ Bindable( true ) ]
        public Copy? Copy()
        {
            // Returns only the cached object. Unlike NewDirective.Partition, no default is created
            // when none is set, so callers must handle null.
            return _copy;
        }

        public ProjectCopyDirective Copy( Copy? copy )
        {
            // Stores the Copy's property collection under the Copy key before caching the object,
            // so onPropertiesSet can rebuild _copy from that key later. Passing null caches null
            // and sends null to the bag.
            Properties.Properties( Names.Copy, copy?.Properties );
            _copy = copy;
            return this;
        }

        /// <summary>
        /// Directive constructor called by PropertyCollectible to provide instance of class of specific type of directive.
        /// </summary>
        public ProjectCopyDirective() 
            : base( Names.ProjectCopy )
        {
        }

        /// <summary>
        /// Directive constructor called by PropertiesToDirective to instance of class of specific type of directive.
        /// </summary>
        /// <param name="properties"></param>
        public ProjectCopyDirective( PropertyCollection properties ) 
            : base( properties )
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            // When the newly set properties contain a Copy collection, it is wrapped in a fresh
            // Copy. When the key is absent, the previous _copy is kept.
            PropertyCollection? copyCollection = Properties.Properties( Names.Copy );
            if( copyCollection != null )
            {
                _copy = new Copy( copyCollection );
            }
        }
    }
}
