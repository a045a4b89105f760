/*
 * Makes an expression supplement usable directly as an ordered list of Expression items.
 * onPropertiesSet builds an ExpressionCollection over the supplement's Properties. Every IList and
 * IOrdered member forwards to it, so all reads and edits go through that one collection. The field
 * is null until properties are set, so list calls cannot work before then.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
	public class AddEntityDefExpression : EntityDefExpression, IOrdered<Expression>, IList<Expression>
	{
		/// <summary>
		/// The parameterless constructor passes this name to the base constructor.
		/// </summary>
		internal class Names
		{
			public const string Add = "Add";
		}

		private PropertiedCollection<Expression> _expressions;

		public AddEntityDefExpression() : base(Names.Add)
		{
		}

		public AddEntityDefExpression(PropertyCollection properties) : base(properties)
		{
		}

		/// <summary>
		/// The ExpressionCollection is held in a PropertiedCollection field, so the move and list
		/// methods below reach it only through that base type.
		/// </summary>
		protected override void onPropertiesSet()
		{
			_expressions = new ExpressionCollection(Properties);
		}

		#region IOrdered
		/// <summary>
		/// Count, IsReadOnly, the indexer, RemoveAt and CopyTo use the IList view of the
		/// collection, and the other members call it directly.
		/// </summary>
		public int Count { get => ((IList<Expression>)_expressions).Count; }

		public bool IsReadOnly => ((IList<Expression>)_expressions).IsReadOnly;

		public Expression this[int index] { get => ((IList<Expression>)_expressions)[index]; set => ((IList<Expression>)_expressions)[index] = value; }

		public bool CanMoveUp(Expression t)
		{
			return _expressions.CanMoveUp(t);
		}

		public bool Up(Expression t)
		{
			return _expressions.Up(t);
		}

		public bool CanMoveDown(Expression t)
		{
			return _expressions.CanMoveDown(t);
		}

		public bool Down(Expression t)
		{
			return _expressions.Down(t);
		}

		public void MoveTo(Expression t, int index)
		{
			_expressions.MoveTo(t, index);
		}

		public Expression Get(int index)
		{
			return _expressions.Get(index);
		}

		/// <summary>
		/// Index-based removal from IOrdered. RemoveAt below does the same job for IList callers.
		/// </summary>
		public void Remove(int index)
		{
			_expressions.Remove(index);
		}

		public void Replace(int index, Expression t)
		{
			_expressions.Replace(index, t);
		}

		public int IndexOf(Expression item)
		{
			return _expressions.IndexOf(item);
		}

		public void Insert(int index, Expression item)
		{
			_expressions.Insert(index, item);
		}

		public void RemoveAt(int index)
		{
			((IList<Expression>)_expressions).RemoveAt(index);
		}

		public void Add(Expression item)
		{
			_expressions.Add(item);
		}

		public void Clear()
		{
			_expressions.Clear();
		}

		public bool Contains(Expression item)
		{
			return _expressions.Contains(item);
		}

		public void CopyTo(Expression[] array, int arrayIndex)
		{
			((IList<Expression>)_expressions).CopyTo(array, arrayIndex);
		}

		public bool Remove(Expression item)
		{
			return _expressions.Remove(item);
		}

		public IEnumerator<Expression> GetEnumerator()
		{
			return _expressions.GetEnumerator();
		}

		/// <summary>
		/// The non-generic enumerator walks the same sequence as the generic one.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return _expressions.GetEnumerator();
		}
		#endregion
	}
}
