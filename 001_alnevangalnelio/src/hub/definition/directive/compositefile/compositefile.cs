/*
 * Describes one item of a composite file directive, stored in the item's property collection. It
 * holds paths for its items and file, an entities expression, an ordered list of sorts and an
 * optional condition. Sorts and conditions are also cached as collection objects, which
 * onPropertiesSet rebuilds from loaded child nodes. The sort collection is created lazily on the
 * first add or when IBuild.Prepare runs. CompositeFileItemCollection holds the items and builds
 * each one from its property node.
 */
using System;
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.query.sort;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive.compositefile
{
    [Bindable( true )]
    public class CompositeFileItem : Propertied, IBuild
    {
        /// <summary>
        /// Both caches stay null until a matching child node is loaded or, for sorts, until addSort
        /// or Prepare creates one.
        /// </summary>
        private SortCollection _sorts;
        private ConditionCollection _conditions;

        #region Items Path

        [Bindable( true )]
        [PathEditor]
        public String ItemsPath()
        {
            return Properties.String( Names.ItemsPath );
        }

        public CompositeFileItem ItemsPath( String value )
        {
            Properties.String( Names.ItemsPath, value );
            return this;
        }

        #endregion

        #region File Path

        [Bindable( true )]

        [PathEditor]
        public String FilePath()
        {
            return Properties.String( Names.FilePath );
        }

        public CompositeFileItem FilePath( String value )
        {
            Properties.String( Names.FilePath, value );
            return this;
        }

        #endregion

        #region Entities

        [Bindable( true )]
        [ExpressionEditor]
        public String Entities()
        {
            return Properties.String( Names.Entities );
        }

        public CompositeFileItem Entities( String entities )
        {
            Properties.String( Names.Entities, entities );
            return this;
        }

        #endregion

        #region Sorts

        [Bindable( true )]

        public IOrdered<Sort> Sorts()
        {
            return _sorts ?? OrderedHelper<Sort>.Empty;
        }

        public CompositeFileItem Sort( Sort sort )
        {
            addSort( sort );
            return this;
        }

        /// <summary>
        /// Passes this item, addSort and the path to SortBuilder, which gives the builder a way to
        /// add a sort to this item's collection.
        /// </summary>
        public SortBuilder<CompositeFileItem> Sort( String path )
        {
            return new SortBuilder<CompositeFileItem>( this, addSort, path );
        }

        public CompositeFileItem RemoveSort( Sort sort )
        {
            _sorts?.Remove( sort );
            return this;
        }

        /// <summary>
        /// Both removal methods do nothing when no sort collection exists yet.
        /// </summary>
        public CompositeFileItem ClearSorts()
        {
            _sorts?.Clear();
            return this;
        }

        private void addSort( Sort sort )
        {
            createSorts();
            _sorts.Add( sort );
        }

        protected void createSorts()
        {
            if( _sorts == null )
                _sorts = new SortCollection( Properties.New( Names.Sorts ) );
        }

        #endregion

        #region Conditions

        /// <summary>
        /// Returns only the first condition of the loaded collection, or null when no Condition
        /// node was loaded.
        /// </summary>
        public Condition Condition()
        {
            return _conditions?.FirstOrDefault();
        }

        #endregion

        public CompositeFileItem()
            : base( Names.Item )
        {
        }

        public CompositeFileItem( PropertyCollection properties )
            : base( properties )
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Rebuilds each cache only when its child node is present; a missing node leaves the
            // field as it was.
            var sortCollection = Properties.Properties( Names.Sorts );
            if( sortCollection != null )
                _sorts = new SortCollection( sortCollection );

            var conditionCollection = Properties.Properties( Names.Condition );
            if( conditionCollection != null )
                _conditions = new ConditionCollection( conditionCollection );
        }

        /// <summary>
        /// Makes sure the Sorts node exists before a build, even if no sort was ever added.
        /// </summary>
        void IBuild.Prepare()
        {
            createSorts();
        }

        public static class Names
        {
            public const String Item = "Item";
            public const String ItemsPath = "ItemsPath";
            public const String FilePath = "FilePath";
            public const String Entities = "Entities";
            public const String Sorts = "Sorts";
            public const String Condition = "Condition";
        }
    }

    public class CompositeFileItemCollection : PropertiedCollection<CompositeFileItem>
    {
        public CompositeFileItemCollection( String name )
            : base( name, createItem )
        {
        }

        public CompositeFileItemCollection( PropertyCollection properties )
            : base( properties, createItem )
        {
        }


        /// <summary>
        /// Every node in the collection becomes a CompositeFileItem; there is no dispatch by name
        /// as in the connect operation collection.
        /// </summary>
        private static CompositeFileItem createItem( PropertyCollection properties )
        {
            return new CompositeFileItem( properties );
        }
    }
}
