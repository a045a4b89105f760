/*
 * Shows an XML editor next to a tree built from the parsed text. Each text change re-parses the
 * XML on a pool thread, replaces the tree with a new root Element and restores the nodes that were
 * expanded before. Picking a tree node scrolls the editor to that element and selects its folding,
 * or else the rest of its line. A parse error clears the tree and puts the message on the view
 * model's Error. Elements create their child nodes lazily, the first time they load.
 */
using System;
using System.Xml;
using System.Linq;
using System.Xml.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Threading.Tasks;

using ICSharpCode.AvalonEdit.Folding;

using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Controls;
using System.Windows.Controls.Primitives;

namespace alnevan.resourcebuilder.kBuilder.Project.App
{
	public partial class UnloadedAppView : UserControl, IXmlView
	{
		public static readonly DependencyProperty ProviderProperty =
			DependencyProperty.Register("Provider", typeof(OwnerObservableCollection<Element>), typeof(UnloadedAppView), new PropertyMetadata(null));

		public OwnerObservableCollection<Element> Provider
		{
			get { return (OwnerObservableCollection<Element>)GetValue(ProviderProperty); }
			set { SetValue(ProviderProperty, value); }
		}

		/// <summary>
		/// True while the rebuilt tree is refreshed, so selection changes raised by the rebuild are
		/// ignored.
		/// </summary>
		private bool _textChanging;
		/// <summary>
		/// Set on Loaded and cleared by a queued dispatcher callback; the first selection change in
		/// that window is skipped.
		/// </summary>
		private bool _loading;
		private ExpandedTreeInfo _expandedTreeInfo;
		private ExpandedTreeInfo _lastExpandedTreeInfo;
		private CancellationTokenSource _cancellationTokenSource;
		private string _selectedPath;

		public UnloadedAppView()
		{
			this.InitializeComponent();
			this.Loaded += AppView_Loaded;
			this.XmlEditor.TextChanged += OnTextChanged;
			this.Provider = new OwnerObservableCollection<Element>();
		}

		private void AppView_Loaded(object sender, RoutedEventArgs e)
		{
			_loading = true;
			this.Dispatcher.BeginInvoke(
				new System.Action(() =>
				{
					_loading = false;
					this.Editor.Focus();
				}));
		}

		private ExpandedTreeInfo BuildExpandedTree()
		{
			var expandedTreeInfo = new ExpandedTreeInfo();
			Provider.FirstOrDefault()?.BuildExpandedTreeInfo(expandedTreeInfo, null);
			return expandedTreeInfo;
		}

		private TreeItemViewModel ExpandExpandedTree(ExpandedTreeInfo expandedTreeInfo)
		{
			return Provider.FirstOrDefault()?.ExpandExpandedTreeInfo(expandedTreeInfo, null);
		}

		/// <summary>
		/// Each change cancels the parse still pending from the previous one, and Task.Yield lets a
		/// quick following change cancel this one before any parsing starts.
		/// </summary>
		private async void OnTextChanged(object sender, EventArgs e)
		{
			if (_cancellationTokenSource != null)
			{
				_cancellationTokenSource.Cancel();
				_cancellationTokenSource = null;
			}

			var tokenSource = _cancellationTokenSource = new CancellationTokenSource();

			await Task.Yield();

			try
			{
				if (tokenSource.IsCancellationRequested)
					return;

				// Expansion state is captured from the old tree before it is replaced.
				if (Provider != null)
					_expandedTreeInfo = BuildExpandedTree();

				// The text is copied on the UI thread so the pool task never touches the editor.
				var xmlText = this.XmlEditor.Text;
				var result = await Task.Factory.StartNew(() =>
				{
					var document = XDocument.Load(new System.IO.StringReader(xmlText), LoadOptions.SetLineInfo);
					if (tokenSource.IsCancellationRequested)
						return null;

					return new Element(document.Root);
				});

				// A result from stale text is dropped, so only the latest text's tree is shown.
				if (tokenSource.IsCancellationRequested)
					return;

				// Notifications are off during Clear and Add, and one Refresh then announces the
				// whole change.
				Provider.IsNotifying = false;
				Provider.Clear();
				Provider.Add(result);
				Provider.IsNotifying = true;

				_textChanging = true;
				Provider.Refresh();

				result.IsExpanded = true;
				if (_expandedTreeInfo != null)
				{
					ExpandExpandedTree(_expandedTreeInfo);
					_lastExpandedTreeInfo = _expandedTreeInfo;
					_expandedTreeInfo = null;
				}
			}
			catch (XmlException ex)
			{
				Provider.Clear();
				var vm = (UnloadedAppViewModel)this.DataContext;
				vm.Error = ex.Message;
			}
			finally
			{
				// Clears the field only if no newer change has already replaced it.
				if (_cancellationTokenSource == tokenSource)
					_cancellationTokenSource = null;
				_textChanging = false;
			}
		}

		public XmlEditor XmlEditor
		{
			get { return Editor; }
		}

		private void Editor_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			var position = Editor.GetPositionFromPoint(e.GetPosition(this.Editor));
			if (position.HasValue)
			{
				Editor.TextArea.Caret.Position = position.Value;
			}
		}

		private void Tree_SelectedItemChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_loading)
			{
				_loading = false;
				return;
			}

			if (_textChanging || e.AddedItems == null || e.AddedItems.Count == 0)
				return;

			Element item = (Element)((TreeItemNode)e.AddedItems[0]).ViewModel;

			string path = item.GetPath();
			// Picking the same element path again does nothing.
			if (_selectedPath != path)
			{
				_selectedPath = path;
			}
			else
			{
				return;
			}

			var lineInfo = item.LineInfo;
			this.XmlEditor.ScrollTo(lineInfo.LineNumber, lineInfo.LinePosition);

			var line = this.XmlEditor.Document.GetLineByNumber(lineInfo.LineNumber);
			// LinePosition points at the element name, one past '<', counted from 1; for "<App" at
			// the start of a line it is 2, so the offset lands on '<' at line.Offset.
			var offset = line.Offset + lineInfo.LinePosition - 2;

			var returnVal = XmlEditor.FoldingManager.GetFoldingsAt(offset).FirstOrDefault();

			if (returnVal != null)
			{
				this.XmlEditor.Select(returnVal.StartOffset, returnVal.Length);
			}
			else
			{
				// Without a folding, the selection runs from '<' to the end of the line.
				this.XmlEditor.Select(offset, line.Length - lineInfo.LinePosition + 2);
			}
		}

		public sealed class Element : Core.TreeDataBase
		{
			private XElement _element;

			public string AttributeName
			{
				get
				{
					var attr = _element.Attribute("Name");
					// The label uses the Name attribute, then the first attribute; if there is no
					// attribute, the node name ends with a trailing space.
					return attr != null ? attr.Value : _element.FirstAttribute?.Value;
				}
			}

			public IXmlLineInfo LineInfo
			{
				get { return _element; }
			}

			public override bool HasVisibleItems
			{
				get { return _element.HasElements; }
			}

			public Element(XElement element)
			{
				_element = element;
				this.Name = _element.Name.LocalName + " " + AttributeName;
				this.IsLazyLoading = true;
			}

			public override void LoadChildren()
			{
				// Children are built only on the first load; later loads reuse them.
				if (Children.Count == 0)
				{
					Children.IsNotifying = false;
					foreach (var childEle in _element.Elements())
					{
						Children.Add(new Element(childEle));
					}
					Children.IsNotifying = true;
					Children.Refresh();
				}
				base.LoadChildren();
			}
		}
	}
}
