using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.datalink;
using alnevan.galnelio.hub.definition.visual.items;
using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;
using System;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Defines a list view of entities defined by the <code>Query</code>.
    /// </summary>
    [Bindable( true )]
    public class Items
        : Visual<Items>,
            IPathed,
            ILabeled,
            IBuild,
            IDataLinkContainer,
            alnevan.galnelio.property.IPropertied
    {
        private Panel _panel;
        private Panel _summaryPanel;
        private AccessLevel _accessLevel;
        private ItemsFieldCollection _fields;
        private PropertiedCollection<ItemsFieldGrouping> _fieldGroupings;
        private PropertiedCollection<FieldSet> _fieldSets;
        private ConditionCollection _whereConditions;
        private ConditionCollection _highlightWhenConditions;
        private ConditionCollection _rowDisabledWhen;
        private ConditionCollection _continueInsertsWhen;
        private IntakeCollection _intakes;
        private ItemsAddCollection _adds;
        private ItemsDelete _delete;
        private ItemsCopyTo _copyTo;
        private ItemsCompare _fileCompare;
        private ItemsDownload _download;
        private ItemsInsert _insert;
        private ItemsLayout _layout;
        private DataLinkCollection _dataLinks;
        private SortCollection _sorts;
        private PropertiedCollection<ItemsGrouping> _groupings;
        private PropertiedCollection<ItemsVisual> _visual;
        private FieldOptions _fieldOptions;
        private QueryParameters _queryParameters;
        private ItemsReferencesDownload _referencesDownload;
        private ItemsFilesDownload _filesDownload;
        private static class Names
        {
            public const string Label = "Label";
            public const string Path = "Path";
            public const string Panel = "Panel";
            public const string Fields = "Fields";
            public const string FieldOptions = "FieldOptions";
            public const string FieldGroupings = "FieldGroupings";
            public const string Intakes = "Intakes";
            public const string Adds = "Adds";
            public const string Items = "Items";
            public const string Where = "Where";
            public const string RowDisabledWhen = "RowDisabledWhen";
            public const string ContinueInsertsWhen = "ContinueInsertsWhen";
            public const string DisabledItemSelection = "DisabledItemSelection";
            public const string HighlightWhen = "HighlightWhen";
            public const string DefaultEntityDef = "DefaultEntityDef";
            public const string DefaultItemCount = "DefaultItemCount";
            public const string MinimumItemCount = "MinimumItemCount";
            public const string StretchIndex = "StretchIndex";
            public const string ParentPath = "ParentPath";
            public const string Sorts = "Sorts";
            public const string SummaryPanel = "SummaryPanel";
            public const string Groupings = "Groupings";
            public const string Delete = "Delete";
            public const string CopyTo = "CopyTo";
            public const string Compare = "Compare";
            public const string Download = "Download";
            public const string Insert = "Insert";
            public const string CommandSets = "CommandSets";
            public const string CommandSetsPath = "CommandSetsPath";
            public const string DataLinks = "DataLinks";
            public const string Visual = "Visual";
            public const string Layout = "Layout";
            public const string ReferencesDownload = "ReferencesDownload";
            public const string FilesDownload = "FilesDownload";
            public const string QueryData = "QueryData";
            public const string QueryParameters = "QueryParameters";
            public const string QueryDataStrings = "QueryDataStrings";
            public const string QueryDataPack = "QueryDataPack";
        }

        /// <summary>
        /// Get the singular where condition.
        /// </summary>
        /// <returns>The condition.</returns>
        [Bindable( true )]
        public condition.Condition Where()
        {
            return _whereConditions?.FirstOrDefault();
        }

        /// <summary>
        /// Specify a where condition for the items visual.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns>This items visual instance.</returns>
        public Items Where( condition.Condition condition )
        {
            // Where holds at most one condition. Any previous condition is cleared first, so a
            // null argument removes the condition but leaves the empty collection in place.
            _whereConditions?.Clear();
            if (condition != null)
            {
                if (_whereConditions == null)
                {
                    // The collection is created under the "Where" key so that onPropertiesSet can
                    // rebuild it from that same key.
                    _whereConditions = new ConditionCollection( Properties.New( Names.Where ) );
                }
                _whereConditions.Add( condition );
            }
            return this;
        }

        /// <summary>
        /// Get the row disabled when condition.
        /// <para>When the condition is true, the row is disabled</para>
        /// </summary>
        /// <returns>The condition.</returns>
        [Bindable( true )]
        public condition.Condition RowDisabledWhen()
        {
            return _rowDisabledWhen?.FirstOrDefault();
        }

        /// <summary>
        /// Sets the condition where the row will be disabled when the condition is true.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns>This items visual instance.</returns>
        public Items RowDisabledWhen( condition.Condition condition )
        {
            // RowDisabledWhen holds at most one condition. Passing null clears it.
            _rowDisabledWhen?.Clear();
            if (condition != null)
            {
                if (_rowDisabledWhen == null)
                {
                    _rowDisabledWhen = new ConditionCollection( Properties.New( Names.RowDisabledWhen ) );
                }
                _rowDisabledWhen.Add( condition );
            }
            return this;
        }

        /// <summary>
        /// Gets the conditions where the <code>Insert</code> of <code>Cancel</code>
        /// command button will be shown.
        /// </summary>
        /// <returns>The condition.</returns>
        [Bindable( true )]
        public condition.Condition ContinueInsertsWhen()
        {
            return _continueInsertsWhen?.FirstOrDefault();
        }

        /// <summary>
        /// Sets the conditions where the <code>Insert</code> of <code>Cancel</code>
        /// command buttons will be shown..
        /// </summary>
        /// <param name="condition">The condition.</param>
        public Items ContinueInsertsWhen( condition.Condition condition )
        {
            // ContinueInsertsWhen holds at most one condition. Passing null clears it.
            _continueInsertsWhen?.Clear();
            if (condition != null)
            {
                if (_continueInsertsWhen == null)
                {
                    _continueInsertsWhen = new ConditionCollection( Properties.New( Names.ContinueInsertsWhen ) );
                }
                _continueInsertsWhen.Add( condition );
            }
            return this;
        }

        /// <summary>
        /// Gets the highlight when condition.
        /// </summary>
        /// <returns>The condition.</returns>
        [Bindable( true )]
        public condition.Condition HighlightWhen()
        {
            return _highlightWhenConditions?.FirstOrDefault();
        }

        /// <summary>
        /// Sets the condition where the row will be highlighted when the condition is true.
        /// </summary>
        /// <param name="condition">The condition.</param>
        /// <returns>This items visual instance.</returns>
        public Items HighlightWhen( condition.Condition condition )
        {
            // HighlightWhen holds at most one condition. Passing null clears it.
            _highlightWhenConditions?.Clear();
            if (condition != null)
            {
                if (_highlightWhenConditions == null)
                {
                    _highlightWhenConditions = new ConditionCollection( Properties.New( Names.HighlightWhen ) );
                }
                _highlightWhenConditions.Add( condition );
            }
            return this;
        }

        /// <summary>
        /// Gets whether if other selections are allow to be disabled.
        /// <para>Values will be added to allow other rows to disable
        /// selecting other rows.</para>
        /// </summary>
        /// <returns>The disabled item selection value.</returns>
        [Bindable( true )]
        public string DisabledItemSelection()
        {
            return Properties.String( Names.DisabledItemSelection );
        }

        /// <summary>
        /// Sets whether other selections are allow to be disabled.
        /// <para>Values will be added to allow other rows to disable
        /// selecting other rows.</para>
        /// </summary>
        /// <param name="DisabledItemSelection">The disabled item selection value.</param>
        /// <returns>This items visual.</returns>
        public Items DisabledItemSelection( string DisabledItemSelection )
        {
            Properties.String( Names.DisabledItemSelection, DisabledItemSelection );
            return this;
        }

        public override string Type
        {
            get { return Names.Items; }
        }

        /// <summary>
        /// Gets the label (short display name) of the items.
        /// </summary>
        /// <returns>Te label.</returns>
        [Bindable( true )]
        [LabelEditor]
        public string Label()
        {
            return Properties.String( Names.Label );
        }

        /// <summary>
        /// Sets the label (short display name) of the items.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <returns>This items visual.</returns>
        public Items Label( string label )
        {
            Properties.String( Names.Label, label );
            return this;
        }

        /// <summary>
        /// Gets the path of the items - this path will be append to any 
        /// parent paths.
        /// </summary>
        /// <returns>The path.</returns>
        [Bindable( true )]
        [PathEditor( DescendentsRelative = true )]
        public string Path()
        {
            return Properties.String( Names.Path );
        }

        /// <summary>
        /// Sets the path of the items - this path will be append to any 
        /// parent paths.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>This items visual.</returns>
        public Items Path( string path )
        {
            Properties.String( Names.Path, path );
            return this;
        }

        /// <summary>
        /// Forwards to the fluent Path setter, with no return value.
        /// </summary>
        public void SetPath( string path )
        {
            this.Path( path );
        }

        /// <summary>
        /// Gets the parent path of the items.tab group.
        /// </summary>
        /// <returns>The parent path.</returns>
        [Bindable( true )]
        [PathEditor]
        public string ParentPath()
        {
            return Properties.String( Names.ParentPath );
        }

        /// <summary>
        /// Sets the parent path of the items.  This path must include all ancestor
        /// paths starting at the NavigationItems root.
        /// </summary>
        /// <param name="parentPath">The parent path.</param>
        /// <returns>This items visual.</returns>
        public Items ParentPath( string parentPath )
        {
            Properties.String( Names.ParentPath, parentPath );
            return this;
        }

        /// <summary>
        /// Gets the field options.
        /// </summary>
        /// <returns>The field options.</returns>
        [Bindable( true )]
        public FieldOptions FieldOptions()
        {
            // Creating the options through the setter also stores their properties, so the default
            // options are persisted and not just cached in the field.
            if (_fieldOptions == null)
            {
                this.FieldOptions( new FieldOptions() );
            }
            return _fieldOptions;
        }

        /// <summary>
        /// Sets the field options.
        /// </summary>
        /// <param name="fieldOptions">The field options.</param>
        /// <returns>This items visual.</returns>
        public Items FieldOptions( FieldOptions fieldOptions )
        {
            _fieldOptions = fieldOptions;
            // Each object setter stores both the wrapper and its properties under the same key. A
            // null value writes null properties for that key.
            Properties.Properties( Names.FieldOptions, fieldOptions?.Properties );
            return this;
        }

        /// <summary>
        /// Gets the string representation of the default entity def to use for
        /// query results that do not have a entity def specified.
        /// </summary>
        /// <returns>The default entity def.</returns>
        [Bindable( true )]
        [EntityDefEditor( true, true )]
        public string DefaultEntityDef()
        {
            return Properties.String( Names.DefaultEntityDef );
        }

        /// <summary>
        /// Sets the string representation of the default entity def to use for
        /// query results that do not have a entity def specified.
        /// </summary>
        /// <param name="defaultEntityDef">The default entity def.</param>
        /// <returns>This items visual.</returns>
        public Items DefaultEntityDef( string defaultEntityDef )
        {
            Properties.String( Names.DefaultEntityDef, defaultEntityDef );
            return this;
        }

        /// <summary>
        /// Gets the default item count.
        /// </summary>
        /// <returns>Currently, this is only used to display the number of empty intake cells.
        /// A value of <code>0</code> will cause as many intake items as are available (limited by
        /// max intakes) to be displayed.</returns>
        [Bindable( true )]
        public int DefaultItemCount()
        {
            // A stored value that is missing gives 0. As the doc comment says, 0 means as many
            // intake items as are available.
            return (int)Properties.IntOrDefault( Names.DefaultItemCount, 0 );
        }

        /// <summary>
        /// Sets the default item count.
        /// </summary>
        /// <param name="value">The default item count.</param>
        /// <returns>This items visual.</returns>
        public Items DefaultItemCount( int value )
        {
            Properties.Int( Names.DefaultItemCount, value );
            return this;
        }

        /// <summary>
        /// Gets the minimum item count.
        /// </summary>
        /// <returns>If the query result has fewer than this count, the count will be added.</returns>
        [Bindable( true )]
        public int? MinimumItemCount()
        {
            // A stored value that is missing gives null, meaning no minimum is set, which is
            // different from 0.
            return Properties.IntOrDefault( Names.MinimumItemCount, default( int? ) );
        }

        /// <summary>
        /// Sets the minimum item count.
        /// </summary>
        /// <param name="value">The minimum item count.</param>
        /// <returns>This items visual.</returns>
        public Items MinimumItemCount( int? value )
        {
            Properties.Int( Names.MinimumItemCount, value );
            return this;
        }

        /// <summary>
        /// Gets the panel.
        /// </summary>
        /// <returns>The panel.</returns>
        [Bindable( true )]
        public Panel Panel()
        {
            return _panel;
        }

        /// <summary>
        /// Adds the panel to the items.
        /// </summary>
        /// <param name="panel">The panel.</param>
        /// <returns>This items visual.</returns>
        public Items Panel( Panel panel )
        {
            _panel = panel;
            Properties.Properties( Names.Panel, panel?.Properties );
            return this;
        }
        /// <summary>
        /// Gets the summary panel.
        /// </summary>
        /// <returns>The panel.</returns>
        [Bindable( true )]
        public Panel SummaryPanel()
        {
            return _summaryPanel;
        }

        /// <summary>
        /// Adds the summary panel to the items.
        /// </summary>
        /// <param name="summaryPanel">The summary panel.</param>
        /// <returns>This items visual.</returns>
        public Items SummaryPanel( Panel summaryPanel )
        {
            _summaryPanel = summaryPanel;
            Properties.Properties( Names.SummaryPanel, summaryPanel?.Properties );
            return this;
        }

        /// <summary>
        /// Gets the access level of the items - contans the users read and write access
        /// to all the entities displayed by the items.
        /// </summary>
        /// <returns>The access level.</returns>
        [Bindable( true )]
        public AccessLevel AccessLevel()
        {
            return _accessLevel;
        }

        /// <summary>
        /// Sets the access level of the items - contans the users read and write access
        /// to all the entities displayed by the items.
        /// </summary>
        /// <returns>This items visual.</returns>
        public Items AccessLevel( AccessLevel accessLevel )
        {
            _accessLevel = accessLevel;
            // This key is written as a literal and must match the one read in onPropertiesSet.
            Properties.Properties( "AccessLevel", accessLevel?.Properties );
            return this;
        }

        /// <summary>
        /// Gets the fields of the items visual - these are the fields of the query result that will display in the Items layout.
        /// </summary>
        /// <returns>The fields.</returns>
        [Bindable( true )]
        [IsSorted( false )]
        public IOrdered<IItemsField> Fields()
        {
            // When nothing has been added, this returns a shared empty ordered instance and
            // creates no property entry.
            return _fields ?? OrderedHelper<IItemsField>.Empty;
        }

        /// <summary>
        /// Adds a field to the items visual - a field of the query result that will display in the items layout.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <returns>This items visual.</returns>
        public Items Field( IItemsField field )
        {
            createFields();
            _fields.Add( field );
            return this;
        }

        /// <summary>
        /// Removes any field that matches the predicate.
        /// </summary>
        /// <param name="removePredicate">The remove predicate.</param>
        public Items RemoveFields( System.Func<IItemsField, bool> removePredicate )
        {
            if (_fields == null)
            {
                return this;
            }
            // Iterates over a copy, because removing from _fields while enumerating the collection
            // itself would break the enumeration.
            foreach (var field in _fields.ToList())
            {
                if (removePredicate( field ))
                {
                    _fields.Remove( field );
                }
            }
            return this;
        }

        /// <summary>
        /// Gets the field groupings.
        /// </summary>
        /// <returns>The field groupings.</returns>
        [Bindable( true )]
        public IOrdered<ItemsFieldGrouping> FieldGroupings()
        {
            return _fieldGroupings ?? OrderedHelper<ItemsFieldGrouping>.Empty;
        }

        /// <summary>
        /// Add a field grouping.
        /// </summary>
        /// <param name="fieldGrouping">The field grouping.</param>
        /// <returns>This items visual.</returns>
        public Items FieldGrouping( ItemsFieldGrouping fieldGrouping )
        {
            createFieldGroupings();
            _fieldGroupings.Add( fieldGrouping );
            return this;
        }

        /// <summary>
        /// Gets the field sets.
        /// </summary>
        /// <returns>The field sets.</returns>
        [Bindable( true )]
        public IOrdered<FieldSet> FieldSets()
        {
            return _fieldSets ?? OrderedHelper<FieldSet>.Empty;
        }

        /// <summary>
        /// Add a field set.
        /// </summary>
        /// <param name="fieldSet">The field set.</param>
        /// <returns>This items visual.</returns>
        public Items FieldSet( FieldSet fieldSet )
        {
            createFieldSets();
            _fieldSets.Add( fieldSet );
            return this;
        }

        /// <summary>
        /// Removes the field set.
        /// </summary>
        /// <param name="fieldSet">The field set.</param>
        /// <returns>This items visual.</returns>
        public Items RemoveFieldSet( FieldSet fieldSet )
        {
            _fieldSets?.Remove( fieldSet );
            return this;
        }

        /// <summary>
        /// Gets the intake configurations.
        /// </summary>
        /// <returns>The intakes.</returns>
        [Bindable( true )]
        public IOrdered<Intake> Intakes()
        {
            return _intakes ?? OrderedHelper<Intake>.Empty;
        }

        /// <summary>
        /// Adds a intake configuration to the items visual.
        /// </summary>
        /// <param name="intake">The intake configuration.</param>
        /// <returns>This items visual.</returns>
        public Items Intake( Intake intake )
        {
            if (_intakes == null)
            {
                _intakes = new IntakeCollection( Properties.New( Names.Intakes ) );
            }
            _intakes.Add( intake );
            return this;
        }

        /// <summary>
        /// Gets the add resources.
        /// </summary>
        /// <returns>The adds.</returns>
        [Bindable( true )]
        public IOrdered<ItemsAdd> Adds()
        {
            return _adds ?? OrderedHelper<ItemsAdd>.Empty;
        }

        /// <summary>
        /// Adds a add resource that will be available to add from this items visual.
        /// </summary>
        /// <param name="add">The add resource.</param>
        /// <returns>This items visual.</returns>
        public Items Adds( ItemsAdd add )
        {
            if (_adds == null)
            {
                _adds = new ItemsAddCollection( Properties.New( Names.Adds ) );
            }
            _adds.Add( add );
            return this;
        }

        /// <summary>
        /// Gets the resource references download.
        /// </summary>
        /// <returns>The resource references download.</returns>
        [Bindable( true )]
        public ItemsReferencesDownload ReferencesDownload()
        {
            return _referencesDownload;
        }

        /// <summary>
        /// Sets the resource references download.
        /// </summary>
        /// <param name="itemsReferencesDownload">The resource references download.</param>
        /// <returns>this item visual.</returns>
        public Items ReferencesDownload( ItemsReferencesDownload itemsReferencesDownload )
        {
            Properties.Properties( Names.ReferencesDownload, itemsReferencesDownload?.Properties );
            _referencesDownload = itemsReferencesDownload;
            return this;
        }

        /// <summary>
        /// Gets the files download behavior.
        /// </summary>
        /// <returns>The files download.</returns>
        [Bindable( true )]
        public ItemsFilesDownload FilesDownload()
        {
            return _filesDownload;
        }

        /// <summary>
        /// Sets the files download behavior.
        /// <para>
        ///  This behavior is used by the 'download this/download all' buttons on the
        ///  file items quickview row (aka file list) on the item quickview page.
        /// </para>
        /// </summary>
        /// <param name="itemsFilesDownload">The files download.</param>
        /// <returns>this item visual.</returns>
        public Items FilesDownload( ItemsFilesDownload itemsFilesDownload )
        {
            Properties.Properties( Names.FilesDownload, itemsFilesDownload?.Properties );
            _filesDownload = itemsFilesDownload;
            return this;
        }

        /// <summary>
        /// Gets the workflow command sets.
        /// </summary>
        /// <returns>The command sets.</returns>
        [Bindable( true )]
        public string CommandSets()
        {
            return Properties.String( Names.CommandSets );
        }

        /// <summary>
        /// Sets the command sets.
        /// </summary>
        /// <param name="commandSets">The command sets.</param>
        /// <returns>This items visual.</returns>
        public Items CommandSets( string commandSets )
        {
            Properties.String( Names.CommandSets, commandSets );
            return this;
        }

        /// <summary>
        /// Gets the workflow command sets path.
        /// </summary>
        /// <returns>The command sets epth.</returns>
        [Bindable( true )]
        [PathEditor]
        public string CommandSetsPath()
        {
            return Properties.String( Names.CommandSetsPath );
        }

        /// <summary>
        /// Sets the command sets path.
        /// </summary>
        /// <param name="commandSetsPath">The command sets path.</param>
        /// <returns>This items visual.</returns>
        public Items CommandSetsPath( string commandSetsPath )
        {
            Properties.String( Names.CommandSetsPath, commandSetsPath );
            return this;
        }

        /// <summary>
        /// Deprecated and not used in favor of size mode.
        /// </summary>
        [Obsolete( "Deprecated and not used in favor of size mode." )]
        [Bindable( false )]
        public int? StretchIndex()
        {
            return Properties.IntOrDefault( Names.StretchIndex, default( int? ) );
        }

        /// <summary>
        /// Deprecated and not used in favor of size mode.
        /// </summary>
        /// <param name="stretchIndex">The stretch index.</param>
        /// <returns>This items visual.</returns>
        [Obsolete( "Deprecated and not used in favor of size mode." )]
        public Items StretchIndex( int? stretchIndex )
        {
            Properties.Int( Names.StretchIndex, stretchIndex );
            return this;
        }

        /// <summary>
        /// Gets the sorts of the items visual - these are the sort definitions that will
        /// be appended to the query of the <code>Query</code> object.
        /// </summary>
        /// <returns>The sorts.</returns>
        [Bindable( true )]
        public IOrdered<Sort> Sorts()
        {
            return _sorts ?? OrderedHelper<Sort>.Empty;
        }

        /// <summary>
        /// Add a sort.
        /// </summary>
        /// <param name="sort">The sort.</param>
        /// <returns>This items visual.</returns>
        public Items Sort( Sort sort )
        {
            addSort( sort );
            return this;
        }

        /// <summary>
        /// Sorts the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>A sort builder for the path.</returns>
        public SortBuilder<Items> Sort( string path )
        {
            // The builder calls back into addSort, so a sort built from a path ends up in the same
            // collection as the sorts passed in directly.
            return new SortBuilder<Items>( this, this.addSort, path );
        }

        private void addSort( Sort sort )
        {
            createSorts();
            _sorts.Add( sort );
        }

        /// <summary>
        /// Clear all sorts.
        /// </summary>
        /// <returns>This items visual.</returns>
        public Items ClearSorts()
        {
            if (_sorts != null)
            {
                _sorts.Clear();
            }
            return this;
        }

        /// <summary>
        /// Gets the groupings of the query - groupings are the groups with which
        /// an items visual will group entities in its layout.
        /// </summary>
        /// <returns>The groupings.</returns>
        [Bindable( true )]
        public IOrdered<ItemsGrouping> Groupings()
        {
            return _groupings ?? OrderedHelper<ItemsGrouping>.Empty;
        }

        /// <summary>
        /// Adds a grouping - groupings are the groups with which
        /// an items visual will group entities in its layout.
        /// </summary>
        /// <param name="grouping">The grouping to add.</param>
        /// <returns>This items visual.</returns>
        public Items Grouping( ItemsGrouping grouping )
        {
            addGroupings( grouping );
            return this;
        }

        private void addGroupings( ItemsGrouping grouping )
        {
            createGroupings();
            _groupings.Add( grouping );
        }

        /// <summary>
        /// Clear all groupings.
        /// </summary>
        /// <returns>This items visual.</returns>
        public Items ClearGroupings()
        {
            if (_groupings != null)
            {
                _groupings.Clear();
            }
            return this;
        }

        private void createFields()
        {
            if (null == _fields)
            {
                _fields = new ItemsFieldCollection( Properties.New( Names.Fields ) );
            }
        }
        private void createFieldGroupings()
        {
            if (null == _fieldGroupings)
            {
                _fieldGroupings = new PropertiedCollection<ItemsFieldGrouping>( Properties.New( Names.FieldGroupings ) );
            }
        }

        private void createFieldSets()
        {
            if (null == _fieldSets)
            {
                // The "FieldSets" key is a literal and must match the key read in onPropertiesSet.
                _fieldSets = new PropertiedCollection<FieldSet>( Properties.New( "FieldSets" ) );
            }
        }
        private void createSorts()
        {
            if (null == _sorts)
            {
                _sorts = new SortCollection( Properties.New( Names.Sorts ) );
            }
        }
        private void createGroupings()
        {
            if (null == _groupings)
            {
                _groupings = new PropertiedCollection<ItemsGrouping>( Properties.New( Names.Groupings ) );
            }
        }

        /// <summary>
        /// Gets the copy to resource.
        /// </summary>
        /// <returns>The copy to.</returns>
        [Bindable( true )]
        public ItemsCopyTo CopyTo()
        {
            return _copyTo;
        }

        /// <summary>
        /// Sets the copy to resource.
        /// </summary>
        /// <returns>this item visual.</returns>
        public Items CopyTo( ItemsCopyTo copyTo )
        {
            _copyTo = copyTo;
            Properties.Properties( Names.CopyTo, copyTo?.Properties );
            return this;
        }

        /// <summary>
        /// Gets the delete object configuration.
        /// </summary>
        /// <returns>The delete.</returns>
        [Bindable( true )]
        public ItemsDelete Delete()
        {
            return _delete;
        }
        /// <summary>
        /// Sets the delete object configuration.
        /// </summary>
        /// <param name="delete">The delete object configuration.</param>
        /// <returns>This items visual.</returns>
        public Items Delete( ItemsDelete delete )
        {
            _delete = delete;
            Properties.Properties( Names.Delete, delete?.Properties );
            return this;
        }

        /// <summary>
        /// Gets the download configuration.
        /// </summary>
        /// <returns>The download.</returns>
        [Bindable( true )]
        public ItemsDownload Download()
        {
            return _download;
        }
        /// <summary>
        /// Sets the download configuration.
        /// </summary>
        /// <param name="download">The download configuration.</param>
        /// <returns>This items visual.</returns>
        public Items Download( ItemsDownload download )
        {
            _download = download;
            Properties.Properties( Names.Download, download?.Properties );
            return this;
        }

        /// <summary>
        /// Gets the file compare configuration.
        /// </summary>
        /// <returns>The file compare configuration.</returns>
        [Bindable( true )]
        public ItemsCompare Compare()
        {
            return _fileCompare;
        }

        /// <summary>
        /// Sets the file compare configuration.
        /// </summary>
        /// <param name="compare">The compare.</param>
        /// <returns>This items visual.</returns>
        public Items Compare( ItemsCompare compare )
        {
            _fileCompare = compare;
            Properties.Properties( Names.Compare, compare?.Properties );
            return this;
        }

        /// <summary>
        /// Gets the layout properties.
        /// </summary>
        /// <returns>The layout.</returns>
        [Bindable( true )]
        public ItemsLayout Layout()
        {
            return _layout;
        }

        /// <summary>
        /// Sets the layout properties.
        /// </summary>
        /// <param name="layout">The layout.</param>
        /// <returns>This items visual.</returns>
        public Items Layout( ItemsLayout layout )
        {
            _layout = layout;
            Properties.Properties( Names.Layout, layout?.Properties );
            return this;
        }

        /// <summary>
        /// Gets the insert configuration.
        /// </summary>
        /// <returns>The insert.</returns>
        [Bindable( true )]
        public ItemsInsert Insert()
        {
            return _insert;
        }
        /// <summary>
        /// Sets the insert configuration.
        /// </summary>
        /// <param name="insert">The insert configuration.</param>
        /// <returns>This items visual.</returns>
        public Items Insert( ItemsInsert insert )
        {
            _insert = insert;
            Properties.Properties( Names.Insert, insert?.Properties );
            return this;
        }
        /// <summary>
        /// Gets the data links.
        /// </summary>
        /// <returns>The data links.</returns>
        [Bindable( true )]
        public IOrdered<datalink.DataLink> DataLinks()
        {
            return _dataLinks ?? OrderedHelper<datalink.DataLink>.Empty;
        }

        /// <summary>
        /// Add a data link.
        /// </summary>
        /// <param name="dataLink">The data link.</param>
        /// <returns>This items visual.</returns>
        public Items DataLink( datalink.DataLink dataLink )
        {
            this.createDataLinks();
            _dataLinks.Add( dataLink );
            return this;
        }

        private void createDataLinks()
        {
            if (null == _dataLinks)
            {
                _dataLinks = new DataLinkCollection( Properties.New( Names.DataLinks ) );
            }
        }

        /// <summary>
        /// Gets the items visual.
        /// </summary>
        /// <returns>The items visual to display in the string attribute layouts.</returns>
        [Bindable( true )]
        public ItemsVisual Visual()
        {
            return _visual?.FirstOrDefault();
        }

        /// <summary>
        /// Sets the items visual <code>ItemsVisual</code>
        /// to display in the string attribute layouts.
        /// <para>This visual will choose which controls to display in the string attribute layouts.</para>
        /// </summary>
        /// <param name="itemsVisual">The items visual.</param>
        /// <returns>This items visual.</returns>
        public Items Visual( ItemsVisual itemsVisual )
        {
            // Visual holds at most one entry. Passing null removes the current one.
            _visual?.Clear();
            if (itemsVisual != null)
            {
                if (_visual == null)
                {
                    _visual = new PropertiedCollection<ItemsVisual>( Properties.New( Names.Visual ) );
                }
                _visual.Add( itemsVisual );
            }
            return this;
        }

        /// <summary>
        /// Gets the query resource.
        /// </summary>
        /// <returns>The query.</returns>
        [Bindable( true )]
        [QueryEditor]
        public string Query()
        {
            // The "Query" key is a literal shared by the getter and the setter.
            return Properties.String( "Query" );
        }

        /// <summary>
        /// Sets the query resource.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns>This items visual.</returns>
        public Items Query( string query )
        {
            Properties.String( "Query", query );
            return this;
        }

        /// <summary>
        /// Gets the query parameters.
        /// </summary>
        /// <returns>The query parameters.</returns>
        [Bindable( true )]
        public IOrdered<QueryParameter> QueryParameters()
        {
            return _queryParameters ?? OrderedHelper<QueryParameter>.Empty;
        }

        /// <summary>
        /// Adds a query parameter.
        /// </summary>
        /// <param name="queryParameter">The query parameter.</param>
        /// <returns>This items visual.</returns>
        public Items QueryParameter( QueryParameter queryParameter )
        {
            createQueryParameters();
            _queryParameters.Add( queryParameter );
            return this;
        }

        private void createQueryParameters()
        {
            if (null == _queryParameters)
            {
                _queryParameters = new QueryParameters( Properties.New( Names.QueryParameters ) );
            }
        }

        /// <summary>
        /// Gets the query data.
        /// </summary>
        /// <returns>The query data.</returns>
        [Bindable( false )]
        public EntityData[] QueryData()
        {
            // Query data is kept under two keys, the strings and the pack, and the setter must
            // write the same pair.
            return Properties.EntityDatas( Names.QueryDataStrings, Names.QueryDataPack );
        }

        /// <summary>
        /// Sets the query data.
        /// </summary>
        /// <param name="queryData">The query data.</param>
        /// <returns>This items visual.</returns>
        public Items QueryData( EntityData[] queryData )
        {
            Properties.EntityDatas( Names.QueryDataStrings, Names.QueryDataPack, queryData );
            return this;
        }

        /// <summary>
        /// Constructs an items visual.
        /// </summary>
        public Items()
            : base( Names.Items )
        {
        }

        /// <summary>
        /// Constructs an items visual from properties.
        /// </summary>
        public Items( PropertyCollection properties )
                : base( properties )
        {
        }

        /// <summary>
        /// Fills in the default entity def from the attribute's linked entity def, but only when
        /// none is set. A value configured earlier is never replaced. The other two parameters are
        /// not read here.
        /// </summary>
        public void Datatize( EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef )
        {
            if (string.IsNullOrEmpty( DefaultEntityDef() ))
            {
                DefaultEntityDef( entityDefAttribute.LinkedEntityDefName );
            }
        }

        /// <summary>
        /// Passes each non-null condition collection to the assuager after the base conditions,
        /// always with the flag set to true. The order is row disabled, continue inserts, where,
        /// then highlight.
        /// </summary>
        public override void AssuageConditions( EntityData entityData, Action<EntityData, IOrdered<condition.Condition>, bool> assuager )
        {
            base.AssuageConditions( entityData, assuager );
            if (_rowDisabledWhen != null)
            {
                assuager( entityData, _rowDisabledWhen, true );
            }
            if (_continueInsertsWhen != null)
            {
                assuager( entityData, _continueInsertsWhen, true );
            }
            if (_whereConditions != null)
            {
                assuager( entityData, _whereConditions, true );
            }
            if (_highlightWhenConditions != null)
            {
                assuager( entityData, _highlightWhenConditions, true );
            }
        }

        /// <summary>
        /// An explicit data tag always overwrites the label. Without one, the label falls back to
        /// the data tag name wrapped in braces, and only when no label is set yet.
        /// </summary>
        public override void ApplyDataTag( DataTag dataTag )
        {
            base.ApplyDataTag( dataTag );
            if (dataTag != null)
            {
                this.Label( dataTag.Label );
            }
            else if (string.IsNullOrEmpty( this.Label() ) && !string.IsNullOrEmpty( DataTag() ))
            {
                // For example, a DataTag() of "Owner" gives the label "{Owner}".
                this.Label( "{" + DataTag() + "}" );
            }
        }

        /// <summary>
        /// Rebuilds every typed wrapper from the property tree, so that the wrappers and the stored
        /// properties describe the same data after a load. A wrapper whose key is absent keeps
        /// whatever value it already had; it is never reset to null here.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var fields = Properties.Properties( Names.Fields );
            if (fields != null)
            {
                _fields = new ItemsFieldCollection( fields );
            }

            var fieldGroupings = Properties.Properties( Names.FieldGroupings );
            if (fieldGroupings != null)
            {
                _fieldGroupings = new PropertiedCollection<ItemsFieldGrouping>( fieldGroupings );
            }

            var fieldOptions = Properties.Properties( Names.FieldOptions );
            if (fieldOptions != null)
            {
                _fieldOptions = new FieldOptions( fieldOptions );
            }

            // Field sets are the one member assigned unconditionally, so a missing "FieldSets"
            // entry clears any previous field sets to null instead of keeping them.
            _fieldSets = Properties.Properties( "FieldSets" )?.ToPropertiedCollection<FieldSet>();

            var intakes = Properties.Properties( Names.Intakes );
            if (intakes != null)
            {
                _intakes = new IntakeCollection( intakes );
            }

            var adds = Properties.Properties( Names.Adds );
            if (adds != null)
            {
                _adds = new ItemsAddCollection( adds );
            }

            var panel = Properties.Properties( Names.Panel );
            if (panel != null)
            {
                _panel = new Panel( panel );
            }

            var summaryPanel = Properties.Properties( Names.SummaryPanel );
            if (summaryPanel != null)
            {
                _summaryPanel = new Panel( summaryPanel );
            }

            var accessLevel = Properties.Properties( "AccessLevel" );
            if (accessLevel != null)
            {
                _accessLevel = new AccessLevel( accessLevel );
            }

            var whereConditions = Properties.Properties( Names.Where );
            if (whereConditions != null)
            {
                _whereConditions = new ConditionCollection( whereConditions );
            }

            var rowDisabledWhenConditions = Properties.Properties( Names.RowDisabledWhen );
            if (rowDisabledWhenConditions != null)
            {
                _rowDisabledWhen = new ConditionCollection( rowDisabledWhenConditions );
            }

            var continueInsertsWhenConditions = Properties.Properties( Names.ContinueInsertsWhen );
            if ( continueInsertsWhenConditions != null )
            {
                _continueInsertsWhen = new ConditionCollection( continueInsertsWhenConditions );
            }

            // The whereConditions variable is reused here for the HighlightWhen entry; by this
            // point the Where collection has already been built from its earlier value.
            whereConditions = Properties.Properties( Names.HighlightWhen );
            if(whereConditions != null)
            {
                _highlightWhenConditions = new ConditionCollection( whereConditions );
            }

            var delete = Properties.Properties( Names.Delete );
            if (delete != null)
            {
                _delete = new ItemsDelete( delete );
            }

            var copyTo = Properties.Properties( Names.CopyTo );
            if (copyTo != null)
            {
                _copyTo = new ItemsCopyTo( copyTo );
            }

            var compare = Properties.Properties( Names.Compare );
            if (compare != null)
            {
                _fileCompare = new ItemsCompare( compare );
            }

            var download = Properties.Properties( Names.Download );
            if (download != null)
            {
                _download = new ItemsDownload( download );
            }

            var layout = Properties.Properties( Names.Layout );
            if (layout != null)
            {
                _layout = new ItemsLayout( layout );
            }

            var insert = Properties.Properties( Names.Insert );
            if (insert != null)
            {
                _insert = new ItemsInsert( insert );
            }

            var dataLinks = Properties.Properties( Names.DataLinks );
            if (dataLinks != null)
            {
                _dataLinks = new DataLinkCollection( dataLinks );
            }

            var sorts = Properties.Properties( Names.Sorts );
            if (sorts != null)
            {
                _sorts = new SortCollection( sorts );
            }

            var groupings = Properties.Properties( Names.Groupings );
            if (groupings != null)
            {
                _groupings = new PropertiedCollection<ItemsGrouping>( groupings );
            }

            var visual = Properties.Properties( Names.Visual );
            if (visual != null)
            {
                // Visual entries are built through ItemsVisualFactory.Create, while the other
                // collections use their default element construction.
                _visual = new PropertiedCollection<ItemsVisual>( visual, ItemsVisualFactory.Create );
            }

            var queryParameters = Properties.Properties( Names.QueryParameters );
            if (queryParameters != null)
            {
                _queryParameters = new QueryParameters( queryParameters );
            }

            var referencesDownload = Properties.Properties( Names.ReferencesDownload );
            if (referencesDownload != null)
            {
                _referencesDownload = new ItemsReferencesDownload( referencesDownload );
            }

            var filesDownload = Properties.Properties( Names.FilesDownload );
            if (filesDownload != null)
            {
                _filesDownload = new ItemsFilesDownload( filesDownload );
            }
        }

        /// <summary>
        /// Translates the display text of child elements and then this label through the tokenizer.
        /// For adds, only the label is passed through the tokenizer. Collections and members that
        /// were never created are skipped.
        /// </summary>
        protected override void culturize( Func<string, string> tokenizer )
        {
            base.culturize( tokenizer );
            if (_fields != null)
            {
                foreach (var field in _fields)
                {
                    field.Culturize( tokenizer );
                }
            }
            if (_fieldGroupings != null)
            {
                foreach (var fieldGrouping in _fieldGroupings)
                {
                    fieldGrouping.culturize( tokenizer );
                }
            }
            if (_fieldSets != null)
            {
                foreach (var fieldSet in _fieldSets)
                {
                    fieldSet.Culturize( tokenizer );
                }
            }
            if (_intakes != null)
            {
                foreach (var intake in _intakes)
                {
                    intake.Culturize( tokenizer );
                }
            }
            if (_adds != null)
            {
                foreach (var add in _adds)
                {
                    add.Label( tokenizer( add.Label() ) );
                }
            }
            if (_panel != null)
            {
                _panel.Culturize( tokenizer );
            }
            if (_summaryPanel != null)
            {
                _summaryPanel.Culturize( tokenizer );
            }
            _insert?.Culturize( tokenizer );
            // This goes through Visual(), so only the first ItemsVisual entry is translated.
            this.Visual()?.Culturize( tokenizer );
            // The label is tokenized last, after the base class and all children.
            this.Label( tokenizer( this.Label() ) );
        }

        /// <summary>
        /// Creates every lazily built collection up front, so builders can add to them without a
        /// null check. Each create method does nothing when its collection already exists, so
        /// calling this twice is harmless.
        /// </summary>
        void IBuild.Prepare()
        {
            createFields();
            createSorts();
            createGroupings();
            createFieldGroupings();
            createFieldSets();
            createDataLinks();
            createQueryParameters();
        }
    }
}
