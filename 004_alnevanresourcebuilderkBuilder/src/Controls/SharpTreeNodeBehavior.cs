/*
 * Fills a SharpTreeView from a bound collection and reports the user's selection back. Each
 * ViewModel in ItemsSource is wrapped in a TreeItemNode under a new, hidden root. The whole tree
 * is rebuilt when ItemsSource is replaced, and also on every change when the collection raises
 * change notifications. A selection change in the view is mapped back to the wrapped ViewModel and
 * stored in SelectedItem.
 */
using System.Windows.Controls;
using System.Windows;
using System.Linq;
using System.Collections.Generic;
using ICSharpCode.TreeView;
using alnevan.resourcebuilder.kBuilder.Core;
using System.Windows.Interactivity;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Controls.Primitives;

namespace alnevan.resourcebuilder.kBuilder.Controls;

public sealed class SharpTreeNodeBehavior : Behavior<SharpTreeView>
{
	public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(SharpTreeNodeBehavior), new PropertyMetadata(null, OnItemsSourceChanged));

	public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(ViewModel), typeof(SharpTreeNodeBehavior), new PropertyMetadata());

	public IEnumerable ItemsSource
	{
		get
		{
			return (IEnumerable)GetValue(ItemsSourceProperty);
		}
		set
		{
			SetValue(ItemsSourceProperty, value);
		}
	}

	public ViewModel SelectedItem
	{
		get
		{
			return (ViewModel)GetValue(SelectedItemProperty);
		}
		set
		{
			SetValue(SelectedItemProperty, value);
		}
	}

	protected override void OnAttached()
	{
		base.OnAttached();
		((Selector)base.AssociatedObject).SelectionChanged += AssociatedObject_SelectionChanged;
	}

	private void AssociatedObject_SelectionChanged(object sender, SelectionChangedEventArgs e)
	{
		// A cleared selection gives a null SelectedItem.
		SelectedItem = ((TreeItemNode)((Selector)base.AssociatedObject).SelectedItem)?.ViewModel;
	}

	protected override void OnDetaching()
	{
		((Selector)base.AssociatedObject).SelectionChanged -= AssociatedObject_SelectionChanged;
		base.OnDetaching();
	}

	/// <summary>
	/// Rebuilds everything instead of patching the tree, and skips source items that are not
	/// ViewModel instances.
	/// </summary>
	private void UpdateTree()
	{
		base.AssociatedObject.ShowRoot = false;
		SharpTreeNode sharpTreeNode = new SharpTreeNode();
		if (ItemsSource != null)
		{
			IEnumerable<ViewModel> enumerable = ItemsSource.OfType<ViewModel>();
			foreach (ViewModel viewModel in enumerable)
			{
				TreeItemNode node = new TreeItemNode(viewModel);
				sharpTreeNode.Children.Add(node);
			}
		}
		base.AssociatedObject.Root = sharpTreeNode;
	}

	private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		SharpTreeNodeBehavior sharpTreeNodeBehavior = (SharpTreeNodeBehavior)d;
		// The old collection is unhooked and the old nodes unloaded before the new root is built.
		sharpTreeNodeBehavior.UpdateBindings(e);
		sharpTreeNodeBehavior.UpdateTree();
	}

	private void UpdateBindings(DependencyPropertyChangedEventArgs e)
	{
		if (e.OldValue is INotifyCollectionChanged oldCollection)
		{
			oldCollection.CollectionChanged -= Source_CollectionChanged;
		}
		SharpTreeNode root = base.AssociatedObject.Root;
		if (root != null)
		{
			foreach (TreeItemNode item in root.Children.Cast<TreeItemNode>())
			{
				// Each existing node is unloaded before the root's children are cleared.
				item.Unload();
			}
			root.Children.Clear();
		}
		if (e.NewValue is INotifyCollectionChanged newCollection)
		{
			newCollection.CollectionChanged += Source_CollectionChanged;
		}
	}

	/// <summary>
	/// Any kind of collection change, even a single add, rebuilds the whole tree.
	/// </summary>
	private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
	{
		UpdateTree();
	}
}
