/*
 * Action that holds an ordered list of other item actions in an ItemActions child collection, so
 * actions can be nested. The list is created on the first ItemAction call and rebound by
 * onPropertiesSet when the child exists. Until then, ItemActions returns the empty ordered
 * instance.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class GroupItemAction : ItemAction
     {
        #region ItemActions

        private ItemActionCollection _itemActions;

        #endregion

        #region constructors

        #region GroupItemAction
        public GroupItemAction() : base(Names.Group)
        {

		}
        #endregion

        #region GroupItemAction
        public GroupItemAction( PropertyCollection properties ) : base( properties )
        {
        }
        #endregion
        #endregion

        public IOrdered<ItemAction> ItemActions()
        {
            return _itemActions ?? OrderedHelper<ItemAction>.Empty;
        }

        /// <summary>
        /// Appends one action, creating the list first if needed, and returns the group for
        /// chaining.
        /// </summary>
        public GroupItemAction ItemAction( ItemAction itemAction )
        {
            createItemActions();
            _itemActions.Add( itemAction );
            return this;
        }

        private void createItemActions()
        {
            if( _itemActions == null )
            {
                // Uses the literal key "ItemActions", which must match the key read in
                // onPropertiesSet, because no Names constant covers it.
                _itemActions = new ItemActionCollection( Properties.New("ItemActions"));
            }
        }

        #region overrides
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            PropertyCollection itemActions = Properties.Properties("ItemActions");

            // A missing child leaves the current list field unchanged.
            if (itemActions != null) _itemActions = new ItemActionCollection(itemActions);

        }
        #endregion

        #region Names
        public static class Names
        {
            public const string Group = "Group";
        }
        #endregion
    }
}
