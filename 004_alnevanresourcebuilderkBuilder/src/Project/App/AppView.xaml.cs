/*
 * Keeps an XML text editor and a tree of its elements in step. Each edit re-parses the text on a
 * background task and replaces the single root node in Provider, then restores which nodes were
 * expanded. Selecting a tree node scrolls the editor to that element and selects its fold or its
 * line. A newer edit cancels the pending parse's token so that stale text does not replace the
 * tree. The _textChanging and _loading flags stop selection events raised during a rebuild or on
 * first load from moving the editor.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Folding;
using alnevan.resourcebuilder.kBuilder.Controls;
using alnevan.resourcebuilder.kBuilder.Core;
using System.Xml;
using System.Xml.Linq;

namespace alnevan.resourcebuilder.kBuilder.Project.App
{
    /// <summary>
    /// AppView.xaml 的交互逻辑
    /// </summary>
    public partial class AppView : UserControl, IXmlView
    {
        /// <summary>
        /// The tree control can bind to this property; its value stays null until the constructor
        /// assigns a collection.
        /// </summary>
        public static readonly DependencyProperty ProviderProperty =
            DependencyProperty.Register("Provider", typeof(OwnerObservableCollection<Element>), typeof(AppView), new PropertyMetadata(default(OwnerObservableCollection<Element>))
            );

        public OwnerObservableCollection<Element> Provider
        {
            get => (OwnerObservableCollection<Element>)GetValue(ProviderProperty);
            set => SetValue(ProviderProperty, value);
        }

        private bool _textChanging = false;
        private bool _loading = false;
        private ExpandedTreeInfo _expandedTreeInfo = null;
        private ExpandedTreeInfo _lastExpandedTreeInfo = null;
        private CancellationTokenSource _cancellationTokenSource = null;

        public AppView()
        {
            InitializeComponent();
            Loaded += AppView_Loaded;
            XmlEditor.TextChanged += OnTextChanged;
            Provider = new OwnerObservableCollection<Element>();
        }

        private void AppView_Loaded(object sender, RoutedEventArgs e)
        {
            // _loading stays true until the dispatcher runs the queued callback, so a selection
            // change raised during loading is ignored by Tree_SelectedItemChanged.
            _loading = true;
            Dispatcher.BeginInvoke(() => {
                _loading = false;
                Editor.Focus();
            });
        }

        private ExpandedTreeInfo BuildExpandedTree()
        {
            ExpandedTreeInfo treeInfo = new ExpandedTreeInfo();

            // Only the first node (the root) is walked; with an empty Provider the returned info
            // stays empty.
            Provider.FirstOrDefault()?.BuildExpandedTreeInfo(treeInfo, null);

            return treeInfo;
        }

        private TreeItemViewModel ExpandExpandedTree(ExpandedTreeInfo expandedTreeInfo)
        {
            return Provider.FirstOrDefault()?.ExpandExpandedTreeInfo(expandedTreeInfo, null);
        }


        private async void OnTextChanged(object sender, EventArgs e)
        {
            // Cancelling the previous source makes a parse still running for older text give up at
            // its next IsCancellationRequested check.
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource = null;
            }

            var ct = _cancellationTokenSource = new CancellationTokenSource();
            // Yielding returns control to the editor first; if another edit arrives before this
            // resumes, this run's token is already cancelled and it exits.
            await Task.Yield();

            try
            {
                if (ct.IsCancellationRequested)
                    return;

                if (Provider != null)
                {
                    // Expansion state is captured from the old tree before that tree is replaced.
                    _expandedTreeInfo = BuildExpandedTree();
                }

                string xmlText = XmlEditor.Text;


                Element xdoc = await Task.Factory.StartNew(() =>
                {
                    // SetLineInfo keeps line and column numbers on every XElement, which
                    // Element.LineInfo later exposes for scrolling.
                    XDocument xDocument = XDocument.Load(new StringReader(xmlText), LoadOptions.SetLineInfo);

                    if (ct.IsCancellationRequested)
                        return null;

                    return new Element(xDocument.Root);
                });

                if (ct.IsCancellationRequested)
                    return;

                // Notifications are paused during Clear and Add so the single Refresh below raises
                // one update instead of two.
                Provider.IsNotifying = false;
                Provider.Clear();
                Provider.Add(xdoc);
                Provider.IsNotifying = true;

                // This is set before Refresh so that selection changes raised while the tree
                // rebuilds are ignored; the finally block resets it.
                _textChanging = true;
                Provider.Refresh();
                xdoc.IsExpanded = true;

                if (_expandedTreeInfo != null)
                {
                    ExpandExpandedTree(_expandedTreeInfo);

                    _lastExpandedTreeInfo = _expandedTreeInfo;
                    _expandedTreeInfo = null;
                }

            }
            catch (Exception ex)
            {

            }
            finally
            {
                _cancellationTokenSource = null;
                _textChanging = false;
            }
        }

        public XmlEditor XmlEditor => Editor;

        private void Editor_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A right-click moves the caret to the clicked text, so that actions taken from there
            // apply at that position.
            var positionFromPoint = Editor.GetPositionFromPoint(e.GetPosition(Editor));
            if (positionFromPoint != null)
            {
                Editor.TextArea.Caret.Position = positionFromPoint.Value;
            }
        }

        private string _selectedPath;
        private void Tree_SelectedItemChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_loading)
            {
                _loading = false;
                return;
            }

            if (_textChanging || e.AddedItems == null || e.AddedItems.Count == 0)
                return;

            Element element = (Element)((TreeItemNode)e.AddedItems[0]).ViewModel;

            string path = element.GetPath();
            // Comparing paths makes a repeated selection of the same element do nothing.
            if (_selectedPath != path)
                _selectedPath = path;
            else
                return;

            IXmlLineInfo lineInfo = element.LineInfo;

            XmlEditor.ScrollTo(lineInfo.LineNumber, lineInfo.LinePosition);

            var line = XmlEditor.Document.GetLineByNumber(lineInfo.LineNumber);
            // LinePosition is 1-based and points at the element name, so subtracting 2 lands on
            // '<'; for example, a line at offset 100 whose name is at column 4 gives 100 + 4 - 2 =
            // 102.
            int startPos = line.Offset + lineInfo.LinePosition - 2;

            var folding = XmlEditor.FoldingManager.GetFoldingsAt(startPos).FirstOrDefault();

            if (folding != null)
            {
                XmlEditor.Select(folding.StartOffset, folding.Length);
            }
            else
            {
                // This selects from '<' to the end of the line; with a line length of 17 and
                // LinePosition 4, the length is 17 - 4 + 2 = 15, which ends at offset 117.
                XmlEditor.Select(startPos, line.Length - lineInfo.LinePosition + 2);
            }
        }

        public sealed class Element : TreeDataBase
        {
            public string AttributeName
            {
                get
                {
                    var element = _element.Attribute("Name");
                    // The Name attribute is preferred, then the first attribute; with no
                    // attributes this is null, and the node name ends in a space.
                    return element?.Value ?? _element.FirstAttribute?.Value;
                }
            }

            public IXmlLineInfo LineInfo => _element;

            private XElement _element;

            public override bool HasVisibleItems
            {
                get
                {
                    // This reads the XElement directly, so lazy nodes report children before
                    // LoadChildren has built any.
                    return _element.HasElements;
                }
            }

            public Element(XElement element)
            {
                _element = element;
                this.Name = _element.Name.LocalName + " " + this.AttributeName;

                this.IsLazyLoading = true;
            }

            public override void LoadChildren()
            {
                // Child nodes are built only once; later calls reuse them and go straight to the
                // base logic.
                if (this.Children.Count == 0)
                {
                    this.Children.IsNotifying = false;
                    foreach (var childElement in _element.Elements())
                    {
                        Children.Add(new Element(childElement));
                    }
                    this.Children.IsNotifying = true;

                    this.Children.Refresh();
                }

                base.LoadChildren();
            }
        }
    }
}
