/*
 * Describes a context menu's configuration. It has on/off flags for the open-item, resource,
 * action, list and partition explorer sections, and a data view and selector for the partition
 * explorer. It also holds a list context, menu item sections, styles, and two tree-view explorers,
 * each paired with its own enabled flag. The class is a plain holder: every flag is independent of
 * the object it names, so enabling an explorer does not create it, and assigning an explorer does
 * not enable it. The constructor creates both lists and the list context, while both explorers and
 * all strings start null and every flag starts false.
 */
using alnevan.galnelio.utility;
using System.Collections.Generic;

namespace alnevan.galnelio.ui
{
        public class ContextMenu
        {
            private bool _openItemSectionIsEnabled;
            private bool _resourceSectionIsEnabled;
            private bool _actionSectionIsEnabled;
            private bool _listSectionIsEnabled;
            private bool _partitionExplorerSectionIsEnabled;
            private string _partitionExplorerDataView;
            private string _partitionExplorerDataViewSelector;
            private ListContext _listContext;
            private List<MenuItemSection> _menuItemSections;
            private List<Style> _styles;

            /// <summary>
            /// Null until assigned; FolderExplorerEnabled is a separate flag and is never checked
            /// against this field here.
            /// </summary>
            private TreeViewExplorer _folderExplorer;
            private bool _folderExplorerEnabled;

            /// <summary>
            /// Same pairing as the folder explorer: the object and its enabled flag are set
            /// separately and not kept in step.
            /// </summary>
            private TreeViewExplorer _cSIExplorer;
            private bool _cSIExplorerEnabled;

            public bool OpenItemSectionIsEnabled
            {
                get { return _openItemSectionIsEnabled; }
                set { _openItemSectionIsEnabled = value; }
            }

            public bool ResourceSectionIsEnabled
            {
                get { return _resourceSectionIsEnabled; }
                set { _resourceSectionIsEnabled = value; }
            }

            public bool ActionSectionIsEnabled
            {
                get { return _actionSectionIsEnabled; }
                set { _actionSectionIsEnabled = value; }
            }

            public bool ListSectionIsEnabled
            {
                get { return _listSectionIsEnabled; }
                set { _listSectionIsEnabled = value; }
            }

            public bool PartitionExplorerSectionIsEnabled
            {
                get { return _partitionExplorerSectionIsEnabled; }
                set { _partitionExplorerSectionIsEnabled = value; }
            }
            public string PartitionExplorerDataView
            {
                get { return _partitionExplorerDataView; }
                set { _partitionExplorerDataView = value; }
            }
            public string PartitionExplorerDataViewSelector
            {
                get { return _partitionExplorerDataViewSelector; }
                set { _partitionExplorerDataViewSelector = value; }
            }

            public ListContext ListContext
            {
                get { return _listContext; }
                set { _listContext = value; }
            }

            /// <summary>
            /// The setter accepts any list, including null, and replaces the one the constructor
            /// created.
            /// </summary>
            public List<MenuItemSection> MenuItemSections
            {
                get { return _menuItemSections; }
                set { _menuItemSections = value; }
            }

            public List<Style> Styles
            {
                get { return _styles; }
                set { _styles = value; }
            }

            public TreeViewExplorer FolderExplorer
            {
                get { return _folderExplorer; }
                set { _folderExplorer = value; }
            }

            public bool FolderExplorerEnabled
            {
                get { return _folderExplorerEnabled; }
                set { _folderExplorerEnabled = value; }
            }
            public TreeViewExplorer CSIExplorer
            {
                get { return _cSIExplorer; }
                set { _cSIExplorer = value; }
            }
            public bool CSIExplorerEnabled
            {
                get { return _cSIExplorerEnabled; }
                set { _cSIExplorerEnabled = value; }
            }

            /// <summary>
            /// Creating the collections up front lets callers add sections and styles, or read the
            /// list context, without a null check.
            /// </summary>
            public ContextMenu()
            {
                MenuItemSections = new List<MenuItemSection>();
                Styles = new List<Style>();
                ListContext = new ListContext();
            }
        }
    }
