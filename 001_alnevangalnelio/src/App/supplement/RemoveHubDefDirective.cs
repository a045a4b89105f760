/*
 * Directive change named "Remove" that is also an ordered list of directives. When its properties
 * are set, each direct child of its own property collection becomes a directive through
 * Directive.Create. Every list, index and move member then forwards to that wrapped collection.
 * Count, IsReadOnly, the indexer, RemoveAt and CopyTo go through the IList view; the others call
 * the collection directly. Directive is written with its full namespace throughout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    public class RemoveHubDefDirective : HubDefDirective, IOrdered<alnevan.galnelio.hub.definition.directive.Directive>
    {
        internal class Names
        {
            public const String Remove = "Remove";
        }

        /// <summary>
        /// Null until onPropertiesSet runs, and every member below dereferences it, so the
        /// properties must be set before the list is used.
        /// </summary>
        private PropertiedCollection<alnevan.galnelio.hub.definition.directive.Directive> _directives = null;
        public RemoveHubDefDirective() : base("Remove") { }
        public RemoveHubDefDirective(PropertyCollection properties) : base(properties) { }
        protected override void onPropertiesSet()
        {
            // Wraps Properties itself rather than a named child, so every direct child counts as
            // one directive; calling this again replaces the wrapper.
            _directives = new PropertiedCollection<alnevan.galnelio.hub.definition.directive.Directive>(Properties, alnevan.galnelio.hub.definition.directive.Directive.Create);
        }
        /// <summary>
        /// Count reflects only the directives built from the wrapped properties.
        /// </summary>
        public Int32 Count => ((IList<alnevan.galnelio.hub.definition.directive.Directive>)_directives).Count;

        public Boolean IsReadOnly => ((IList<alnevan.galnelio.hub.definition.directive.Directive>)_directives).IsReadOnly;

        /// <summary>
        /// Indexed reads and writes go through the IList view, so index checks are the collection's
        /// own.
        /// </summary>
        public alnevan.galnelio.hub.definition.directive.Directive this[Int32 index] { get => ((IList<alnevan.galnelio.hub.definition.directive.Directive>)_directives)[index]; set => ((IList<alnevan.galnelio.hub.definition.directive.Directive>)_directives)[index] = value; }

        /// <summary>
        /// Lets a caller check whether t can move before calling Up; the answer comes from the
        /// wrapped collection.
        /// </summary>
        public Boolean CanMoveUp(alnevan.galnelio.hub.definition.directive.Directive t)
        {
            return _directives.CanMoveUp(t);
        }

        /// <summary>
        /// Moves t and reports the collection's Boolean result.
        /// </summary>
        public Boolean Up(alnevan.galnelio.hub.definition.directive.Directive t)
        {
            return _directives.Up(t);
        }

        /// <summary>
        /// Lets a caller check whether t can move before calling Down; the answer comes from the
        /// wrapped collection.
        /// </summary>
        public Boolean CanMoveDown(alnevan.galnelio.hub.definition.directive.Directive t)
        {
            return _directives.CanMoveDown(t);
        }

        /// <summary>
        /// Moves t and reports the collection's Boolean result.
        /// </summary>
        public Boolean Down(alnevan.galnelio.hub.definition.directive.Directive t)
        {
            return _directives.Down(t);
        }

        /// <summary>
        /// Places t at index inside the wrapped collection.
        /// </summary>
        public void MoveTo(alnevan.galnelio.hub.definition.directive.Directive t, Int32 index)
        {
            _directives.MoveTo(t, index);
        }

        public alnevan.galnelio.hub.definition.directive.Directive Get(Int32 index)
        {
            return _directives.Get(index);
        }

        /// <summary>
        /// Removes by index through the collection's own method, a separate call from RemoveAt,
        /// which goes through IList.
        /// </summary>
        public void Remove(Int32 index)
        {
            _directives.Remove(index);
        }

        /// <summary>
        /// Puts t in place of the directive at index, within the same property-backed collection.
        /// </summary>
        public void Replace(Int32 index, alnevan.galnelio.hub.definition.directive.Directive t)
        {
            _directives.Replace(index, t);
        }

        public Int32 IndexOf(alnevan.galnelio.hub.definition.directive.Directive item)
        {
            return _directives.IndexOf(item);
        }

        /// <summary>
        /// Inserts into the wrapped collection, so the new directive joins the same properties read
        /// on load.
        /// </summary>
        public void Insert(Int32 index, alnevan.galnelio.hub.definition.directive.Directive item)
        {
            _directives.Insert(index, item);
        }

        public void RemoveAt(Int32 index)
        {
            ((IList<alnevan.galnelio.hub.definition.directive.Directive>)_directives).RemoveAt(index);
        }

        public void Add(alnevan.galnelio.hub.definition.directive.Directive item)
        {
            _directives.Add(item);
        }

        /// <summary>
        /// Clears the wrapped collection, which holds every directive this change lists.
        /// </summary>
        public void Clear()
        {
            _directives.Clear();
        }

        public Boolean Contains(alnevan.galnelio.hub.definition.directive.Directive item)
        {
            return _directives.Contains(item);
        }

        public void CopyTo(alnevan.galnelio.hub.definition.directive.Directive[] array, Int32 arrayIndex)
        {
            ((IList<alnevan.galnelio.hub.definition.directive.Directive>)_directives).CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Returns the wrapped collection's answer on whether the item was found and removed.
        /// </summary>
        public Boolean Remove(alnevan.galnelio.hub.definition.directive.Directive item)
        {
            return _directives.Remove(item);
        }

        /// <summary>
        /// Both enumerators come from the wrapped collection, so generic and non-generic loops see
        /// the same order.
        /// </summary>
        public IEnumerator<alnevan.galnelio.hub.definition.directive.Directive> GetEnumerator()
        {
            return _directives.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _directives.GetEnumerator();
        }
    }
}
