/*
 * Supplies the "Update" form of many hub definition, snapshot and lookup types. Each class here is
 * created either fresh under the name "Update" or around an existing property collection. Four of
 * them also work as ordered lists: the view visual, the content region visual, the approval step
 * and the snapshot. Each of those four builds a typed collection over its own Properties in
 * onPropertiesSet and forwards every list and reordering call to it. Those list members all read
 * the field that the hook fills, so they depend on the hook having run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.app.supplement
{
    #region Command
    /// <summary>
    /// Command definition named "Update"; the property-collection constructor wraps an existing
    /// collection of properties.
    /// </summary>
    public class UpdateHubDefCommand : HubDefCommand
    {
        public UpdateHubDefCommand()
            : base("Update")
        {
        }

        public UpdateHubDefCommand(PropertyCollection properties)
            : base(properties)
        {
        }
    }
    #endregion

    #region View
    /// <summary>
    /// Visual for an Update view definition that also behaves as an ordered, editable list of child
    /// visuals.
    /// </summary>
    public class UpdateHubDefViewDefVisual : HubDefViewDefVisual, IOrdered<Visual>, IList<Visual>
    {
        /// <summary>
        /// Child visuals, built in onPropertiesSet over this object's own Properties.
        /// </summary>
        private PropertiedCollection<Visual> _visuals;

        public UpdateHubDefViewDefVisual()
            : base("Update")
        {
        }

        public UpdateHubDefViewDefVisual(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Rebuilds the child list whenever the base calls this hook. VisualFactory.Create turns
        /// each child into its concrete Visual type.
        /// </summary>
        protected override void onPropertiesSet()
        {
            _visuals = new PropertiedCollection<Visual>(Properties, VisualFactory.Create);
        }

        public int Count
        {
            // Count, IsReadOnly, the indexer, RemoveAt and CopyTo go through interface casts, so
            // each call resolves to the collection's implementation of that interface member.
            get { return ((ICollection<Visual>)_visuals).Count; }
        }

        public bool IsReadOnly
        {
            get { return ((ICollection<Visual>)_visuals).IsReadOnly; }
        }

        public Visual this[int index]
        {
            get { return ((IList<Visual>)_visuals)[index]; }
            set { ((IList<Visual>)_visuals)[index] = value; }
        }

        /// <summary>
        /// Reordering calls pass straight to the collection, which decides whether the move is
        /// possible and returns that as the bool.
        /// </summary>
        public bool CanMoveUp(Visual t)
        {
            return _visuals.CanMoveUp(t);
        }

        public bool Up(Visual t)
        {
            return _visuals.Up(t);
        }

        public bool CanMoveDown(Visual t)
        {
            return _visuals.CanMoveDown(t);
        }

        public bool Down(Visual t)
        {
            return _visuals.Down(t);
        }

        public void MoveTo(Visual t, int index)
        {
            _visuals.MoveTo(t, index);
        }

        public Visual Get(int index)
        {
            return _visuals.Get(index);
        }

        /// <summary>
        /// Removes by position through the IOrdered method; RemoveAt below reaches the same
        /// collection through IList instead.
        /// </summary>
        public void Remove(int index)
        {
            _visuals.Remove(index);
        }

        public void Replace(int index, Visual t)
        {
            _visuals.Replace(index, t);
        }

        public int IndexOf(Visual item)
        {
            return _visuals.IndexOf(item);
        }

        public void Insert(int index, Visual item)
        {
            _visuals.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            ((IList<Visual>)_visuals).RemoveAt(index);
        }

        public void Add(Visual item)
        {
            _visuals.Add(item);
        }

        public void Clear()
        {
            _visuals.Clear();
        }

        public bool Contains(Visual item)
        {
            return _visuals.Contains(item);
        }

        public void CopyTo(Visual[] array, int arrayIndex)
        {
            ((ICollection<Visual>)_visuals).CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Removes by item and returns the collection's bool result, unlike the index-based Remove
        /// above.
        /// </summary>
        public bool Remove(Visual item)
        {
            return _visuals.Remove(item);
        }

        public IEnumerator<Visual> GetEnumerator()
        {
            return _visuals.GetEnumerator();
        }

        /// <summary>
        /// Non-generic enumeration returns the same enumerator as the generic version, so foreach
        /// over either interface sees the same items.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _visuals.GetEnumerator();
        }

        /// <summary>
        /// Holds the same "Update" name that the default constructor passes to the base.
        /// </summary>
        internal class Names
        {
            public const string Update = "Update";
        }
    }

    /// <summary>
    /// Content region counterpart of the view visual above, with the same kind of child-visual list
    /// built through VisualFactory.
    /// </summary>
    public class UpdateHubDefContentRegionVisual : HubDefContentRegionVisual, IOrdered<Visual>, IList<Visual>
    {
        private PropertiedCollection<Visual> _visuals;

        public UpdateHubDefContentRegionVisual()
            : base("Update")
        {
        }

        public UpdateHubDefContentRegionVisual(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            // As in the view visual, the list is rebuilt over Properties, so it reflects the
            // properties present when the hook runs.
            _visuals = new PropertiedCollection<Visual>(Properties, VisualFactory.Create);
        }

        public int Count
        {
            get { return ((ICollection<Visual>)_visuals).Count; }
        }

        public bool IsReadOnly
        {
            get { return ((ICollection<Visual>)_visuals).IsReadOnly; }
        }

        public Visual this[int index]
        {
            get { return ((IList<Visual>)_visuals)[index]; }
            set { ((IList<Visual>)_visuals)[index] = value; }
        }

        public bool CanMoveUp(Visual t)
        {
            return _visuals.CanMoveUp(t);
        }

        public bool Up(Visual t)
        {
            return _visuals.Up(t);
        }

        public bool CanMoveDown(Visual t)
        {
            return _visuals.CanMoveDown(t);
        }

        public bool Down(Visual t)
        {
            return _visuals.Down(t);
        }

        public void MoveTo(Visual t, int index)
        {
            _visuals.MoveTo(t, index);
        }

        public Visual Get(int index)
        {
            return _visuals.Get(index);
        }

        /// <summary>
        /// Position-based removal goes through IOrdered, while RemoveAt below goes through IList.
        /// </summary>
        public void Remove(int index)
        {
            _visuals.Remove(index);
        }

        public void Replace(int index, Visual t)
        {
            _visuals.Replace(index, t);
        }

        public int IndexOf(Visual item)
        {
            return _visuals.IndexOf(item);
        }

        public void Insert(int index, Visual item)
        {
            _visuals.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            ((IList<Visual>)_visuals).RemoveAt(index);
        }

        public void Add(Visual item)
        {
            _visuals.Add(item);
        }

        public void Clear()
        {
            _visuals.Clear();
        }

        public bool Contains(Visual item)
        {
            return _visuals.Contains(item);
        }

        public void CopyTo(Visual[] array, int arrayIndex)
        {
            ((ICollection<Visual>)_visuals).CopyTo(array, arrayIndex);
        }

        public bool Remove(Visual item)
        {
            return _visuals.Remove(item);
        }

        public IEnumerator<Visual> GetEnumerator()
        {
            return _visuals.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _visuals.GetEnumerator();
        }

        internal class Names
        {
            public const string Update = "Update";
        }
    }
    #endregion

    #region Input
    /// <summary>
    /// View definition named "Update"; apart from its constructors it only carries its Names
    /// constant.
    /// </summary>
    public class UpdateHubDefViewDef : HubDefViewDef
    {
        public UpdateHubDefViewDef()
            : base("Update")
        {
        }

        public UpdateHubDefViewDef(PropertyCollection properties)
            : base(properties)
        {
        }

        internal class Names
        {
            public const string Update = "Update";
        }
    }
    #endregion

    #region OnEvent
    /// <summary>
    /// Event handler definition named "Update", built fresh or from stored properties.
    /// </summary>
    public class UpdateHubDefOnEvent : HubDefOnEvent
    {
        public UpdateHubDefOnEvent()
            : base("Update")
        {
        }

        public UpdateHubDefOnEvent(PropertyCollection properties)
            : base(properties)
        {
        }

        internal class Names
        {
            public const string Update = "Update";
        }
    }
    #endregion

    #region Function
    /// <summary>
    /// Function definition named "Update", built fresh or from stored properties.
    /// </summary>
    public class UpdateHubDefFunction : HubDefFunction
    {
        public UpdateHubDefFunction()
            : base("Update")
        {
        }

        public UpdateHubDefFunction(PropertyCollection properties)
            : base(properties)
        {
        }

        internal class Names
        {
            public const string Update = "Update";
        }
    }
    #endregion

    #region Save
    /// <summary>
    /// Save definition named "Update", built fresh or from stored properties.
    /// </summary>
    public class UpdateHubDefSave : HubDefSave
    {
        public UpdateHubDefSave()
            : base("Update")
        {
        }

        public UpdateHubDefSave(PropertyCollection properties)
            : base(properties)
        {
        }

        internal class Names
        {
            public const string Update = "Update";
        }
    }
    #endregion

    #region Log
    /// <summary>
    /// Log entry named "Update"; the log definition below follows the same pattern.
    /// </summary>
    public class UpdateHubDefLog : HubDefLog
    {
        public UpdateHubDefLog()
            : base("Update")
        {
        }

        public UpdateHubDefLog(PropertyCollection properties)
            : base(properties)
        {
        }

        internal class Names
        {
            public const string Update = "Update";
        }
    }

    public class UpdateHubDefLogDef : HubDefLogDef
    {
        public UpdateHubDefLogDef()
            : base("Update")
        {
        }

        public UpdateHubDefLogDef(PropertyCollection properties)
            : base(properties)
        {
        }

        internal class Names
        {
            public const string Update = "Update";
        }
    }
    #endregion

    /// <summary>
    /// Step definition named "Update", built fresh or from stored properties.
    /// </summary>
    public class UpdateHubDefStep : HubDefStep
    {
        public UpdateHubDefStep()
            : base("Update")
        {
        }

        public UpdateHubDefStep(PropertyCollection properties)
            : base(properties)
        {
        }

        internal class Names
        {
            public const string Update = "Update";
        }
    }

    /// <summary>
    /// Content region named "Update"; unlike UpdateHubDefContentRegionVisual it keeps no list of
    /// its own.
    /// </summary>
    public class UpdateHubDefContentRegion : HubDefContentRegion
    {
        public UpdateHubDefContentRegion()
            : base("Update")
        {
        }

        public UpdateHubDefContentRegion(PropertyCollection properties) : base(properties)
        {
        }

        internal class Names
        {
            public const string Update = "Update";
        }
    }

    /// <summary>
    /// Approval step that also acts as an ordered, editable list of Step items.
    /// </summary>
    public class UpdateHubDefApprovalStep : HubDefApprovalStep, IOrdered<Step>, IList<Step>
    {
        private PropertiedCollection<Step> _step;
        public UpdateHubDefApprovalStep()
            : base("Update")
        {
        }

        public UpdateHubDefApprovalStep(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            // Unlike the visual classes, the step list is built with no factory argument, so how
            // each child becomes a Step is left to PropertiedCollection.
            _step = new PropertiedCollection<Step>(Properties);
        }

        public int Count
        {
            get { return ((ICollection<Step>)_step).Count; }
        }

        public bool IsReadOnly
        {
            get { return ((ICollection<Step>)_step).IsReadOnly; }
        }

        public Step this[int index]
        {
            get { return ((IList<Step>)_step)[index]; }
            set { ((IList<Step>)_step)[index] = value; }
        }

        public bool CanMoveUp(Step t)
        {
            return _step.CanMoveUp(t);
        }

        public bool Up(Step t)
        {
            return _step.Up(t);
        }

        public bool CanMoveDown(Step t)
        {
            return _step.CanMoveDown(t);
        }

        public bool Down(Step t)
        {
            return _step.Down(t);
        }

        public void MoveTo(Step t, int index)
        {
            _step.MoveTo(t, index);
        }

        public Step Get(int index)
        {
            return _step.Get(index);
        }

        /// <summary>
        /// Removes by position through IOrdered; RemoveAt and Remove(Step) below offer removal
        /// through IList and ICollection.
        /// </summary>
        public void Remove(int index)
        {
            _step.Remove(index);
        }

        public void Replace(int index, Step t)
        {
            _step.Replace(index, t);
        }

        public int IndexOf(Step item)
        {
            return _step.IndexOf(item);
        }

        public void Insert(int index, Step item)
        {
            _step.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            ((IList<Step>)_step).RemoveAt(index);
        }

        public void Add(Step item)
        {
            _step.Add(item);
        }

        public void Clear()
        {
            _step.Clear();
        }

        public bool Contains(Step item)
        {
            return _step.Contains(item);
        }

        public void CopyTo(Step[] array, int arrayIndex)
        {
            ((ICollection<Step>)_step).CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Removes by item and returns the collection's bool result.
        /// </summary>
        public bool Remove(Step item)
        {
            return _step.Remove(item);
        }

        public IEnumerator<Step> GetEnumerator()
        {
            return _step.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _step.GetEnumerator();
        }

        internal class Names
        {
            public const string Update = "Update";
        }
    }

    // UpdateSnapshot
    public class UpdateSnapshotEntity : SnapshotEntity
    {
        public UpdateSnapshotEntity()
            : base("Update")
        {
        }

        public UpdateSnapshotEntity(PropertyCollection properties) : base(properties)
        {
        }

        internal class Names
        {
            public const string Update = "Update";
        }
    }

    /// <summary>
    /// Snapshot named "Update" whose entries are SnapshotEntity items kept in an ordered list.
    /// </summary>
    public class UpdateSnapshot : SupplementSnapshot, IOrdered<SnapshotEntity>, IList<SnapshotEntity>
    {
        private PropertiedCollection<SnapshotEntity> _entities;

        public UpdateSnapshot()
            : base("Update")
        {
        }

        public UpdateSnapshot(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            // The field is declared as PropertiedCollection<SnapshotEntity> but holds a
            // SnapshotEntityCollection, so every list call below runs through that subclass.
            _entities = new SnapshotEntityCollection(Properties);
        }

        public int Count
        {
            get { return ((ICollection<SnapshotEntity>)_entities).Count; }
        }

        public bool IsReadOnly
        {
            get { return ((ICollection<SnapshotEntity>)_entities).IsReadOnly; }
        }

        public SnapshotEntity this[int index]
        {
            get { return ((IList<SnapshotEntity>)_entities)[index]; }
            set { ((IList<SnapshotEntity>)_entities)[index] = value; }
        }

        public bool CanMoveUp(SnapshotEntity t)
        {
            return _entities.CanMoveUp(t);
        }

        public bool Up(SnapshotEntity t)
        {
            return _entities.Up(t);
        }

        public bool CanMoveDown(SnapshotEntity t)
        {
            return _entities.CanMoveDown(t);
        }

        public bool Down(SnapshotEntity t)
        {
            return _entities.Down(t);
        }

        public void MoveTo(SnapshotEntity t, int index)
        {
            _entities.MoveTo(t, index);
        }

        public SnapshotEntity Get(int index)
        {
            return _entities.Get(index);
        }

        /// <summary>
        /// Position-based removal goes through IOrdered, while RemoveAt below goes through IList.
        /// </summary>
        public void Remove(int index)
        {
            _entities.Remove(index);
        }

        public void Replace(int index, SnapshotEntity t)
        {
            _entities.Replace(index, t);
        }

        public int IndexOf(SnapshotEntity item)
        {
            return _entities.IndexOf(item);
        }

        public void Insert(int index, SnapshotEntity item)
        {
            _entities.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            ((IList<SnapshotEntity>)_entities).RemoveAt(index);
        }

        public void Add(SnapshotEntity item)
        {
            _entities.Add(item);
        }

        public void Clear()
        {
            _entities.Clear();
        }

        public bool Contains(SnapshotEntity item)
        {
            return _entities.Contains(item);
        }

        public void CopyTo(SnapshotEntity[] array, int arrayIndex)
        {
            ((ICollection<SnapshotEntity>)_entities).CopyTo(array, arrayIndex);
        }

        public bool Remove(SnapshotEntity item)
        {
            return _entities.Remove(item);
        }

        public IEnumerator<SnapshotEntity> GetEnumerator()
        {
            return _entities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _entities.GetEnumerator();
        }

        internal class Names
        {
            public const string Update = "Update";
        }
    }

    /// <summary>
    /// Lookup list named "Update", built fresh or from stored properties.
    /// </summary>
    public class UpdateLookupList : LookupList
    {
        public UpdateLookupList()
            : base("Update")
        {
        }

        public UpdateLookupList(PropertyCollection properties)
            : base(properties)
        {
        }

        internal class Names
        {
            public const string Update = "Update";
        }
    }

    /// <summary>
    /// Lookup list value named "Update"; like the list above, it only adds constructors and its
    /// Names constant.
    /// </summary>
    public class UpdateLookupListValue : LookupListValue
    {
        public UpdateLookupListValue() : base("Update")
        {
        }

        public UpdateLookupListValue(PropertyCollection properties) : base(properties)
        {
        }

        internal class Names
        {
            public const string Update = "Update";
        }
    }
}
