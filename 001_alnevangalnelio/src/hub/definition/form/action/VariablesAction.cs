/*
 * Describes a variables action that is itself an ordered, editable list of Variable entries, along
 * with Set, Path and Dump settings and an optional From Sourcing. The list is a VariableCollection
 * built once in each constructor over the action's own property collection, the same one that
 * holds Set, Path and Dump. Every IOrdered, IList and ICollection member forwards to that list,
 * and most of them cast it to the interface they come from before calling. From is cached in a
 * field kept in step by its setter and by onPropertiesSet.
 */
using System.Collections;
using System.Collections.Generic;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.property;
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.form.action
{
    [Bindable(true)]
    public class VariablesAction : Action, IOrdered<Variable>
    {
        internal class Names
        {
            public const string Variables        = "Variables";
            public const string Set              = "Set";
            public const string Path             = "Path";
            public const string Dump             = "Dump";
            public const string From             = "From";
        }

        /// <summary>
        /// Readonly and created in the constructors, so it is never null and onPropertiesSet does
        /// not replace it.
        /// </summary>
        private readonly VariableCollection     _variables;

        private Sourcing? _from;
        [Bindable(true)]
        public Sourcing?  From()
        {
            return _from;
        }

        public   VariablesAction From(Sourcing? mapData)
        {
            Properties.Properties(Names.From, mapData?.Properties);
            _from = mapData;

            return this;
        }

        [Bindable(true)]
        public string?    Set()
        {
            return Properties.String(Names.Set);
        }

        public VariablesAction Set(string? set)
        {
            Properties.String(Names.Set, set);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public  string?    Path()
        {
            return Properties.String(Names.Path);
        }

        public VariablesAction Path(string? path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        /// <summary>
        /// No fallback is passed, so the result stays nullable.
        /// </summary>
        [Bindable(true)]
        public  bool?      Dump()
        {
            return Properties.BoolOrDefault(Names.Dump);
        }

        public  VariablesAction Dump(bool? dump)
        {
            Properties.Bool(Names.Dump, dump);
            return this;
        }


        // IOrdered<Variable>
        public int                       Count                         => ((ICollection<Variable>)_variables).Count;
        public bool                      IsReadOnly                    => ((ICollection<Variable>)_variables).IsReadOnly;

        /// <summary>
        /// Add, Get, Remove(int) and Replace call VariableCollection's own members directly; the
        /// others go through an interface cast.
        /// </summary>
        public void                      Add(Variable             item)            => _variables.Add(item);
        /// <summary>
        /// The move members pass straight through, so their boolean results and their behavior at
        /// either end of the list are those of VariableCollection.
        /// </summary>
        public bool                      CanMoveDown(Variable     t)               => ((IOrdered<Variable>)_variables).CanMoveDown(t);
        public bool                      CanMoveUp(Variable       t)               => ((IOrdered<Variable>)_variables).CanMoveUp(t);
        public void                      Clear()                                   => ((ICollection<Variable>)_variables).Clear();
        public bool                      Contains(Variable        item)            => ((ICollection<Variable>)_variables).Contains(item);
        public void                      CopyTo(Variable[]        array,      int  arrayIndex) => ((ICollection<Variable>)_variables).CopyTo(array, arrayIndex);
        public bool                      Down(Variable            t)               => ((IOrdered<Variable>)_variables).Down(t);
        public IEnumerator<Variable>     GetEnumerator()                           => ((IEnumerable<Variable>)_variables).GetEnumerator();
        public void                      MoveTo(Variable          t,          int  index) => ((IOrdered<Variable>)_variables).MoveTo(t, index);
        public bool                      Remove(Variable          item)            => ((ICollection<Variable>)_variables).Remove(item);
        public bool                      Up(Variable              t)               => ((IOrdered<Variable>)_variables).Up(t);
        public Variable                  Get(int                  index)           => _variables.Get(index);
        /// <summary>
        /// Overloads Remove(Variable): this one takes a position and returns nothing, while the
        /// other reports whether the item was found.
        /// </summary>
        public void                      Remove(int               index)           => _variables.Remove(index);
        public void                      Replace(int              index,      Variable item) => _variables.Replace(index, item);
        IEnumerator IEnumerable.GetEnumerator()                                    => ((IEnumerable<Variable>)_variables).GetEnumerator();
        /// <summary>
        /// The indexer, IndexOf, Insert and RemoveAt are explicit IList members, reachable only
        /// through an IList&lt;Variable&gt; reference.
        /// </summary>
        Variable IList<Variable>.this[int index]
        {
            get => ((IList<Variable>)_variables)[index];
            set => ((IList<Variable>)_variables)[index] = value;
        }
        int IList<Variable>.IndexOf(Variable item)                                 => ((IList<Variable>)_variables).IndexOf(item);
        void IList<Variable>.Insert(int index, Variable item)                      => ((IList<Variable>)_variables).Insert(index, item);
        void IList<Variable>.RemoveAt(int index)                                   => ((IList<Variable>)_variables).RemoveAt(index);


        /// <summary>
        /// Builds the list over Properties after the base constructor has set it up with the
        /// "Variables" name.
        /// </summary>
        public VariablesAction() : base(Names.Variables)
        {
            _variables = new VariableCollection(Properties);
        }

        /// <summary>
        /// Wraps the given collection directly, the same object the base constructor receives.
        /// </summary>
        public VariablesAction(PropertyCollection properties) : base(properties)
        {
            _variables = new VariableCollection(properties);
        }

        /// <summary>
        /// Only From is rebuilt here; the variable list keeps the instance made in the constructor.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var from = Properties.Properties(Names.From);
            if (from != null)
            {
                _from = new Sourcing(from);
            }
        }
    }
}
