/*
 * Cost variable that acts as a list of cost items: every IList member forwards to a
 * CostVariableItemCollection built over this variable's properties, so edits through the list
 * change the stored definition.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.galnelio.hub.definition.variable.cost;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.variable;

[Bindable(true)]
public class CostVariable : Variable<CostVariable>, IList<CostVariableItem>
{
	public CostVariable()
		: base(Names.Cost)
	{
	}

	public CostVariable(PropertyCollection properties)
		: base(properties)
	{
	}

	public CostVariableItem this[int index]
	{
		get => _costVariableItems[index];
		set => _costVariableItems[index] = value;
	}

	public int Count => _costVariableItems.Count;

	/// <summary>
	/// Read-only status comes from the wrapped collection's ICollection implementation.
	/// </summary>
	public bool IsReadOnly => ((ICollection<CostVariableItem>)_costVariableItems).IsReadOnly;

	public void Add(CostVariableItem item)
	{
		_costVariableItems.Add(item);
	}

	public void Clear()
	{
		_costVariableItems.Clear();
	}

	public bool Contains(CostVariableItem item)
	{
		return _costVariableItems.Contains(item);
	}

	public void CopyTo(CostVariableItem[] array, int arrayIndex)
	{
		_costVariableItems.CopyTo(array, arrayIndex);
	}

	public IEnumerator<CostVariableItem> GetEnumerator()
	{
		return _costVariableItems.GetEnumerator();
	}

	public int IndexOf(CostVariableItem item)
	{
		return _costVariableItems.IndexOf(item);
	}

	public void Insert(int index, CostVariableItem item)
	{
		_costVariableItems.Insert(index, item);
	}

	public bool Remove(CostVariableItem item)
	{
		return _costVariableItems.Remove(item);
	}

	public void RemoveAt(int index)
	{
		_costVariableItems.RemoveAt(index);
	}

	/// <summary>
	/// Wraps this variable's own Properties instead of a named child collection, and replaces the
	/// wrapper each time properties are set.
	/// </summary>
	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
		
		_costVariableItems = new CostVariableItemCollection(Properties);
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return ((IEnumerable<CostVariableItem>)_costVariableItems).GetEnumerator();
	}

	/// <summary>
	/// Assigned only in onPropertiesSet; until that runs the field is null and every list member
	/// would throw.
	/// </summary>
	private IList<CostVariableItem> _costVariableItems = null!;

	private static class Names
	{
		public const string Cost = "Cost";
	}
}
