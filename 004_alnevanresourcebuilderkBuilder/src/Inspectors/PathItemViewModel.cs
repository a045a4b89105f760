/*
 * Represents one node of the path editor's tree: the root, an entity definition node, an attribute
 * node that carries the linked definition when the attribute is an entity link, or a navigate-up
 * entry back to the level above. Build loads children lazily from the application service's
 * attributes for EntityDef, filtered by the restricted names and by the restriction passed down
 * from the editor. Select moves the editor's ActiveItem and prebuilds the next level, and
 * OnInitializedViewModel adds the navigate-up entry at index 0.
 */
using Caliburn.Micro;
using alnevan.galnelio.entity;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Services;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.resourcebuilder.kBuilder.Inspectors
{
    public class PathItemViewModel : ViewModel
    {
        #region Fields
        /// <summary>
        /// Attribute names Build never lists, for any definition.
        /// </summary>
        private static HashSet<string> _restrictedAttributes = new HashSet<string>()
        {
            "HubPath",
            "HubTask",
            "HubTasks",
            "HubMap",
            "Source",
            "LineageSource",
            "_RemovedLink",
            "EntityShare",
            "PortableViewEntitySettings",
            "WorkflowHistoryItems",
            "Workflows",
            "ProcessedSource",
            "ProcessedTargets"
        };

        /// <summary>
        /// Starts true, so a node counts as referenced until Build finds no listable attribute for
        /// its definition.
        /// </summary>
        private bool _isReferenced = true;
        private bool _isNavigateUp;
        private string _attribute;
        private string _entityDef;
        private string _entityDefRestriction;
        #endregion Fields

        #region Properties

        /// <summary>
        /// Fixed display name; assignments are ignored.
        /// </summary>
        public override string Name
        {
            get => "Path Item";
            set { return; }
        }

        public PathEditorViewModel PathEditor { get; private set; }

        /// <summary>
        /// Navigate-up entries, attribute nodes and unreferenced nodes count as leaves; an
        /// attribute node with a linked definition still counts, which OnInitializedViewModel
        /// checks separately.
        /// </summary>
        public bool IsLeaf => IsNavigateUp || Attribute != null || !IsReferenced;

        public bool IsReferenced
        {
            get { return _isReferenced; }
            set
            {
                if (_isReferenced != value)
                {
                    _isReferenced = value;
                    NotifyOfPropertyChange(() => IsReferenced);
                    NotifyOfPropertyChange(() => IsLeaf);
                    NotifyOfPropertyChange(() => Label);
                }
            }
        }

        public bool IsNavigateUp
        {
            get => _isNavigateUp;
            set
            {
                if (_isNavigateUp != value)
                {
                    _isNavigateUp = value;
                    NotifyOfPropertyChange(() => IsNavigateUp);
                }
            }
        }

        public string Attribute
        {
            get => _attribute;
            set
            {
                if (_attribute != value)
                {
                    _attribute = value;
                    NotifyOfPropertyChange(() => Attribute);
                }
            }
        }

        public string EntityDef
        {
            get => _entityDef;
            set
            {
                if (_entityDef != value)
                {
                    _entityDef = value;
                    NotifyOfPropertyChange(() => EntityDef);
                }
            }
        }

        public string EntityDefRestriction
        {
            get => _entityDefRestriction;

            set
            {
                if (_entityDefRestriction != value)
                {
                    _entityDefRestriction = value;
                    NotifyOfPropertyChange(() => EntityDefRestriction);
                }
            }
        }

        /// <summary>
        /// Root shows a fixed caption, a navigate-up entry shows its grandparent's label (the level
        /// it leads back to), a definition node shows its EntityDef, and an attribute whose
        /// definition gave nothing is marked not referenced.
        /// </summary>
        public string Label
        {
            get
            {
                if (ReferenceEquals(PathEditor.Root, this))
                {
                    return "Entity Definitions";
                }

                if (IsNavigateUp)
                {
                    return GetParentViewModel<PathItemViewModel>().GetParentViewModel<PathItemViewModel>().Label;
                }

                if (string.IsNullOrEmpty(Attribute))
                {
                    return EntityDef;
                }

                if (!IsReferenced)
                {
                    return Attribute + " (" + EntityDef + " not referenced)";
                }

                return Attribute;
            }
        }

        #endregion Properties

        #region Constructors

        public PathItemViewModel(PathEditorViewModel pathEditor)
        {
            PathEditor = pathEditor;
            PublishOnChildrenChanged = false;
        }

        /// <summary>
        /// Loads the attribute children of EntityDef. It runs only when there are no children or
        /// just the navigate-up entry, so repeated calls from Select and from the editor's walks
        /// add no duplicates. A node without EntityDef is left alone.
        /// </summary>
        public void Build()
        {
            var applicationService = IoC.Get<ApplicationService>();

            if (!string.IsNullOrEmpty(EntityDef))
            {
                if (Children.Count == 0
                    || (Children.Count == 1 &&
                        GetChildren<PathItemViewModel>().First().IsNavigateUp))
                {
                    bool isReferenced = false;

                    // The inner join with the linked EntityDef is not guaranteed to return a result
                    // It's possible that there is a reference to a different EntityDef (e.g. a HubView with an undeployed HubSubView)
                    // We will inform the user if they try to use a non-referenced EntityDef in a path
                    foreach (var attribute in Shell.ApplicationService
                        .GetAllAttributesForEntityDef(PathEditor.App.Resource, EntityDef)
                        .OrderBy(a => a.Name))
                    {
                        if (!_restrictedAttributes.Contains(attribute.Name))
                        {
                            // With a restriction only entity-link attributes are listed, so every
                            // listed item can be opened further.
                            if (string.IsNullOrEmpty(EntityDefRestriction) ||
                                attribute.DataType == EntityAttributeDataType.EntityLink)
                            {
                                isReferenced = true;
                                Children.Add(new PathItemViewModel(PathEditor)
                                {
                                    Attribute = attribute.Name,
                                    EntityDef = attribute.DataType == EntityAttributeDataType.EntityLink ? attribute.LinkedEntityDefName : null,
                                    EntityDefRestriction = _entityDefRestriction
                                });
                            }
                        }
                    }

                    // A definition with no listable attribute is marked unreferenced and its
                    // children cleared, navigate-up entry included, which makes it a leaf.
                    IsReferenced = isReferenced;
                    if (!IsReferenced)
                    {
                        Children.Clear();
                    }
                }
            }
        }

        public void Select()
        {
            // Navigate-up clears Value and returns to the grandparent: the parent is the node
            // whose list holds this entry, and its parent is the level above.
            if (IsNavigateUp)
            {
                PathEditor.Value = string.Empty;
                PathEditor.ActiveItem = GetParentViewModel<PathItemViewModel>()
                    .GetParentViewModel<PathItemViewModel>();
                return;
            }

            // A node without children is a final pick, so the item list is hidden.
            if (Children.Count == 0)
            {
                PathEditor.AreItemsVisible = false;
                return;
            }

            PathEditor.ActiveItem = this;
            // Children are built so each listed item already knows whether it has children of its
            // own.
            foreach (PathItemViewModel child in Children)
            {
                child.Build();
            }
        }

        /// <summary>
        /// Adds the navigate-up entry at index 0 for nodes that can be opened.
        /// </summary>
        protected override void OnInitializedViewModel()
        {
            var parent = GetParentViewModel<PathItemViewModel>();
            // Root and plain attributes without a linked definition get no entry.
            if (parent == null || (IsLeaf && string.IsNullOrEmpty(EntityDef)))
            {
                return;
            }

            if (ReferenceEquals(parent, PathEditor.Root))
            {
                // A definition node directly under Root gets one only when there are several
                // definitions; with one, the editor opens inside it and there is no level to go
                // back to.
                if (parent.Children.Count > 1)
                {
                    Children.Insert(0, new PathItemViewModel(PathEditor) { IsNavigateUp = true });
                }
            }
            else
            {
                Children.Insert(0, new PathItemViewModel(PathEditor) { IsNavigateUp = true });
            }

            base.OnInitializedViewModel();
        }
        #endregion Constructors
    }
}
