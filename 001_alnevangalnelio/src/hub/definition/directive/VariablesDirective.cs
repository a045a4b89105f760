/*
 * Describes a variables directive that is itself an ordered, editable list of variables and also
 * holds the Set, Path and Dump settings. The variable list wraps the directive's own property
 * collection rather than a nested entry, so variables and settings share one collection. Every
 * list, collection and ordering member simply forwards to that wrapper. Moving, replacing and
 * removing items therefore follow the wrapper's own rules.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.variable;
using alnevan.galnelio.property;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	[IsSorted(false)]
	public class VariablesDirective : Directive, IOrdered<Variable>, IEnumerable<Variable>, IEnumerable, IList<Variable>, ICollection<Variable>
	{
		/// <summary>
		/// Created in both constructors, so it is never null once construction finishes.
		/// </summary>
		private VariableCollection _variables;

		[Bindable(true)]
		[VariableSetEditor]
		public string Set()
		{
			return base.Properties.String("Set");
		}

		public VariablesDirective Set(string set)
		{
			base.Properties.String("Set", set);
			return this;
		}

		[Bindable(true)]
		[PathEditor]
		public string Path()
		{
			return base.Properties.String("Path");
		}

		public VariablesDirective Path(string path)
		{
			base.Properties.String("Path", path);
			return this;
		}

		[Bindable(true)]
		public bool? Dump()
		{
			// Returns null when no Dump entry exists. The setter accepts null too.
			return base.Properties.BoolOrDefault("Dump", null);
		}

		public VariablesDirective Dump(bool? dump)
		{
			base.Properties.Bool("Dump", dump);
			return this;
		}

		public VariablesDirective()
			: base("Variables")
		{
			// Wraps base.Properties only after the base constructor has run, so the list and the
			// settings use the same collection.
			_variables = new VariableCollection(base.Properties);
		}

		public VariablesDirective(PropertyCollection properties)
			: base(properties)
		{
			// Wraps the same collection that was handed to the base constructor.
			_variables = new VariableCollection(properties);
		}

		public int Count => ((ICollection<Variable>)_variables).Count;

		public bool IsReadOnly => ((ICollection<Variable>)_variables).IsReadOnly;

		public void Add(Variable item)
		{
			_variables.Add(item);
		}

		public bool CanMoveDown(Variable t)
		{
			return ((IOrdered<Variable>)_variables).CanMoveDown(t);
		}

		public bool CanMoveUp(Variable t)
		{
			return ((IOrdered<Variable>)_variables).CanMoveUp(t);
		}

		public void Clear()
		{
			((ICollection<Variable>)_variables).Clear();
		}

		public bool Contains(Variable item)
		{
			return ((ICollection<Variable>)_variables).Contains(item);
		}

		public void CopyTo(Variable[] array, int arrayIndex)
		{
			((ICollection<Variable>)_variables).CopyTo(array, arrayIndex);
		}

		public bool Down(Variable t)
		{
			return ((IOrdered<Variable>)_variables).Down(t);
		}

		public IEnumerator<Variable> GetEnumerator()
		{
			return ((IEnumerable<Variable>)_variables).GetEnumerator();
		}

		public void MoveTo(Variable t, int index)
		{
			((IOrdered<Variable>)_variables).MoveTo(t, index);
		}

		public bool Remove(Variable item)
		{
			return ((ICollection<Variable>)_variables).Remove(item);
		}

		public bool Up(Variable t)
		{
			return ((IOrdered<Variable>)_variables).Up(t);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<Variable>)_variables).GetEnumerator();
		}

		/// <summary>
		/// The indexer, IndexOf, Insert and RemoveAt are explicit implementations, reachable only
		/// through an IList&lt;Variable&gt; reference. Get, Replace and Remove(int) give
		/// index-based access on the class itself.
		/// </summary>
		Variable IList<Variable>.this[int index]
		{
			get
			{
				return ((IList<Variable>)_variables)[index];
			}
			set
			{
				((IList<Variable>)_variables)[index] = value;
			}
		}

		int IList<Variable>.IndexOf(Variable item)
		{
			return ((IList<Variable>)_variables).IndexOf(item);
		}

		void IList<Variable>.Insert(int index, Variable item)
		{
			((IList<Variable>)_variables).Insert(index, item);
		}

		void IList<Variable>.RemoveAt(int index)
		{
			((IList<Variable>)_variables).RemoveAt(index);
		}

		public Variable Get(int index)
		{
			return _variables.Get(index);
		}

		/// <summary>
		/// This index-based overload sits beside Remove(Variable). It returns nothing, while the
		/// item overload reports whether a removal happened.
		/// </summary>
		public void Remove(int index)
		{
			_variables.Remove(index);
		}

		public void Replace(int index, Variable t)
		{
			_variables.Replace(index, t);
		}

		
        /// <summary>
        /// Holds the key strings for the settings. The accessors repeat them as literals, so both
        /// places must change together.
        /// </summary>
        private static class Names
		{
			public const string Variables = "Variables";

			public const string Set = "Set";

			public const string Path = "Path";

			public const string Dump = "Dump";
		}
	}
}
