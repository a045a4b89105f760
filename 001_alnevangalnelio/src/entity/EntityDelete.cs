/*
 * Holds settings for entity deletion: a display label, a ShowItems flag that is on unless set
 * otherwise, and an ordered list of EntityDeletePath entries. Every value sits in the object's
 * property collection, and the path list is wrapped over a child set named ItemsPath. The wrapper
 * is created lazily by ItemsPath or by the build step's Prepare. When onPropertiesSet runs, it is
 * rebound to an ItemsPath child found in the assigned properties.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.entity
{
    [Bindable(true)]
    public class EntityDelete: Propertied, IBuild
    {
        /// <summary>
        /// Null until a path is added, Prepare runs or loaded properties contain an ItemsPath
        /// child; readers should use ItemsPaths, which covers the null case.
        /// </summary>
        private EntityDeletePathCollection _itemsPath;

        [Bindable(true)]
        [DisplayLabel]
        public string Label() { return Properties.String("Label"); }
        public EntityDelete Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }


        [Bindable(true)]
        public bool ShowItems() {
            // A missing ShowItems key yields true, so items are shown unless false was stored.
            return Properties.BoolOrDefault("ShowItems", true).Value;
        }
        public EntityDelete ShowItems(bool showItems)
        {
            Properties.Bool("ShowItems", showItems);
            return this;
        }


		public EntityDelete ItemsPath(EntityDeletePath deletePath)
		{
		    createItemsPath();

			_itemsPath.Add(deletePath);
			return this;
		}

        /// <summary>
        /// Creates the wrapper over a new ItemsPath child set only once; later calls reuse the same
        /// wrapper.
        /// </summary>
        void createItemsPath()
        {
            if (_itemsPath == null)
            {
                _itemsPath = new EntityDeletePathCollection(Properties.New(Names.ItemsPath));
            }
        }

		/// <summary>
		/// A no-op when no path list exists yet, so removing from an untouched object does not
		/// create the list.
		/// </summary>
		public EntityDelete RemoveItemsPath(EntityDeletePath deletePath)
		{
			if (_itemsPath != null)
			{
				_itemsPath.Remove(deletePath);
			}
			return this;
		}

		[Bindable(true)]
		public IOrdered<EntityDeletePath> ItemsPaths()
		{
			// Returns the shared empty instance instead of null when the list was never created.
			return _itemsPath ?? OrderedHelper<EntityDeletePath>.Empty;
		}

        #region Construction

        public static class Names
		{
			public const string Delete = "Delete";
			public const string Label = "Label";
			public const string ItemsPath = "ItemsPath";
			public const string ShowItems = "ShowItems";
		}

		public EntityDelete() : base(Names.Delete) {}
		public EntityDelete(PropertyCollection properties) : base(properties) {}

        /// <summary>
        /// Runs the base step first; if the new properties hold no ItemsPath child, _itemsPath
        /// keeps whatever it already referred to.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection itemsPathProperties = Properties.Properties(Names.ItemsPath);
            if (itemsPathProperties != null)
            {
                _itemsPath = new EntityDeletePathCollection(itemsPathProperties);
            }
        }

        #endregion

        /// <summary>
        /// Ensures the ItemsPath child set exists even when no path was added, so a built object
        /// carries the list, possibly empty.
        /// </summary>
        void IBuild.Prepare()
        {
            createItemsPath();
        }
    }
}
