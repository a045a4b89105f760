using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.Specialized;
using alnevan.galnelio.entity;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.ScriptSettings;
using alnevan.resourcebuilder.kBuilder.Project.App.EntityTransform.Attribute;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntityTransform
{
    /// <summary>
    /// Represents a view model that contains the entity related information for a entity transform entity.
    /// </summary>
    public class EntityTransformEntityViewModel : ResourceViewModel<EntityTransformEntity>
    {
        /// <summary>
        /// Gets or sets the name of <see cref="EntityTransformEntityViewModel"/>.
        /// </summary>
        [Browsable(false)]
        public override string Name { get => null; set { } }

        /// <summary>
        /// Gets the icon of <see cref="EntityTransformEntityViewModel"/>.
        /// </summary>
        public override Uri IconSource => ImageSourceHelper.GetResource("EntityTransformEntity.png");

        /// <summary>
        /// Gets a value that indicates whether can open this <see cref="EntityTransformEntityViewModel"/>.
        /// </summary>
        public override bool CanOpen => false;

        /// <summary>
        /// Gets or sets the entity definition.
        /// </summary>
        [Browsable(false), DisplayName("Entity Definition")]
        public string EntityDef { get => Resource.EntityDef; set { if (Resource.EntityDef != value) { Resource.EntityDef = value; DirtyNotifyOfPropertyChange(); } } }

        /// <summary>
        /// Gets or sets the attribute prefix.
        /// </summary>
        [Browsable(false), DisplayName("Attribute Prefix")]
        public string AttributePrefix { get => Resource.AttributePrefix; set { if (Resource.AttributePrefix != value) { Resource.AttributePrefix = value; DirtyNotifyOfPropertyChange(); } } }

        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        [Browsable(false), DisplayName("Data Source")]
        public string DataSource { get => Resource.DataSource; set { if (Resource.DataSource != value) { Resource.DataSource = value; DirtyNotifyOfPropertyChange(); } } }

        /// <summary>
        /// Gets or sets a value indicating whether the entity's defaults should be loaded.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the entity's defaults should be loaded; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false), DisplayName("Load Entity Defaults")]
        public bool? LoadEntityDefaults { get => BooleanTypeHelper.ToNullableBoolean(Resource.LoadEntityDefaults); set { if (Resource.LoadEntityDefaults != BooleanTypeHelper.ToBooleanType(value)) { Resource.LoadEntityDefaults = BooleanTypeHelper.ToBooleanType(value); DirtyNotifyOfPropertyChange(); } } }

        /// <summary>
        /// Gets or sets the origin type.
        /// </summary>
        public EntityTransformEntityOrigin Origin { get => Resource.Origin; set { if (Resource.Origin != value) { Resource.Origin = value; DirtyNotifyOfPropertyChange(); } } }

        /// <summary>
        /// Gets the data source list.
        /// </summary>
        public IEnumerable<string> DataSourceList { get => this.GetAncestorViewModel<WorkflowResourcesViewModel>()?.DataSourceList ?? App.LegacyDataSourceList; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityTransformEntityViewModel"/> class.
        /// </summary>
        /// <param name="entityTransformEntity">A instance of <see cref="EntityTransformEntity"/> that initializes the <see cref="EntityTransformEntityViewModel"/>.</param>
        public EntityTransformEntityViewModel(EntityTransformEntity entityTransformEntity)
            : base(entityTransformEntity)
        {
        }

        #endregion

        #region Initializing/Uninitializing

        /// <inheritdoc />
        protected override void OnInitializeViewModel()
        {
            // Remove takes this node out of the parent's Children. For a Source or Target node,
            // EntityTransformViewModel.OnChildrenChanged then clears the matching property.
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });

            base.OnInitializeViewModel();
        }

        /// <inheritdoc />
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        #endregion

        #region Inspector

        /// <summary>
        /// Creates the default inspectable object builder.
        /// </summary>
        /// <returns>An instance of <see cref="InspectableObjectBuilder"/> that represents the default inspectable object builder for this view model.</returns>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            // The entity definition editor is always shown. The data source, attribute prefix and
            // load-defaults editors are added only for the target node.
            var inspectableObjectBuilder = base.CreateInspectableObjectBuilder()
                .WithCollapsibleGroup(GeneralCategory, g => g.WithEditor(this, a => a.EntityDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList).IncludeEmpty()));

            // Whether a node is the target is decided only by its DisplayName, which the owning
            // transform sets to "Source" or "Target". If those labels are renamed, the target-only
            // editors disappear. The check is made when the builder is created, so the DisplayName
            // must already be set by then.
            if (DisplayName.StartsWith("Target"))
            {
                inspectableObjectBuilder
                    .WithCollapsibleGroup(GeneralCategory,
                        g => g.WithEditor(this,
                            a => a.DataSource,
                            new ComboBoxEditorViewModel<string, IEnumerable<string>>(this,
                                () => DataSourceList).IncludeEmpty())
                            .WithTextBoxEditor(this, a => a.AttributePrefix)
                            .WithDefaultCheckBoxEditor(this, a => a.LoadEntityDefaults));
            }

            return inspectableObjectBuilder;
        }

        #endregion
    }

    /// <summary>
    /// Represents a view model that contains the entity transform related information for a entity transform.
    /// </summary>
    public class EntityTransformViewModel : ResourceViewModel<alnevan.galnelio.entity.EntityTransform>, ICloneableViewModel
    {
        #region Private Variables
        private EntityTransformEntityViewModel _source;
        private EntityTransformEntityViewModel _target;
        #endregion

        /// <summary>
        /// Gets or sets the name of <see cref="EntityTransformViewModel"/>.
        /// </summary>
        public override string Name
        {
            // Unlike the child nodes, a transform has a real name, and it is also used as the tree
            // label.
            get => base.Resource.Name;
            set
            {
                if (base.Resource.Name != value)
                {
                    // An invalid name throws, so the inspector rejects the edit, and the resource
                    // and label stay unchanged.
                    if (!Shell.ApplicationService.IsValidName(value))
                        throw new Exception("Invalid Name");

                    base.Resource.Name = value;
                    DisplayName = value;
                    DirtyNotifyOfPropertyChange();
                }
            }
        }

        /// <summary>
        /// Gets the icon of <see cref="EntityTransformViewModel"/>.
        /// </summary>
        public override Uri IconSource => ImageSourceHelper.GetResource("EntityTransform.png");

        /// <summary>
        /// Gets a value that indicates whether can open this <see cref="EntityTransformViewModel"/>.
        /// </summary>
        public override bool CanOpen => false;

        /// <summary>
        /// Gets or sets the cardinality.
        /// </summary>
        public Cardinality Cardinality { get => Resource.Cardinality; set { if (Resource.Cardinality != value) { Resource.Cardinality = value; DirtyNotifyOfPropertyChange(); } } }

        /// <summary>
        /// Gets or sets the one to many grouping element.
        /// </summary>
        [DisplayName("One to Many Grouping Element")]
        public string OneToManyGroupingElement { get => Resource.OneToManyGroupingElement; set { if (Resource.OneToManyGroupingElement != value) { Resource.OneToManyGroupingElement = value; DirtyNotifyOfPropertyChange(); } } }

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        public EntityTransformEntityViewModel Source
        {
            get => _source;
            set
            {
                // Assigning the same value again does nothing. This also stops the re-entrant call
                // from OnChildrenChanged from repeating work once the field is already null.
                if (_source != value)
                {
                    // Removing the old child raises OnChildrenChanged, which sets Source to null
                    // while _source still holds the old node. That inner call clears the resource
                    // and refreshes the menu first, and then this outer call finishes with the new
                    // value.
                    if (_source != null)
                        Children.Remove(_source);

                    if (value != null)
                    {
                        Children.Add(value);
                        // The sort puts the newly added node at a fixed place among the other
                        // children, instead of leaving it wherever Add appended it.
                        Sort();

                        // Nodes are not selected while a project is being loaded, so opening an
                        // app does not jump the tree to every source or target it builds.
                        if (!Shell.ApplicationService.IsAppOpening)
                            value.TreeIsSelected = true;
                    }

                    _source = value;
                    // The resource's Source is kept in step with the child node, so removing the
                    // node through the tree also clears it from the saved data.
                    Resource.Source = value?.Resource;
                    DirtyNotifyOfPropertyChange();
                    // The "Add Source..." item is enabled only while Source is null, so it is
                    // re-queried after every change. First() throws if the item is missing, which
                    // means the menu items must be added in the constructor before any Source
                    // assignment.
                    TreeMenuItems.First(m => m?.Name == "Source").RequeryCanExecute();
                }
            }
        }

        /// <summary>
        /// Gets or sets the target.
        /// </summary>
        public EntityTransformEntityViewModel Target
        {
            get => _target;
            set
            {
                // Target mirrors Source step for step; see the comments there for the order of
                // removal, selection and the menu refresh.
                if (_target != value)
                {
                    if (_target != null)
                        Children.Remove(_target);

                    if (value != null)
                    {
                        Children.Add(value);
                        Sort();

                        if (!Shell.ApplicationService.IsAppOpening)
                            value.TreeIsSelected = true;
                    }

                    _target = value;
                    Resource.Target = value?.Resource;
                    DirtyNotifyOfPropertyChange();
                    // This refreshes "Add Target...". The item must already exist when the
                    // constructor assigns Target.
                    TreeMenuItems.First(m => m?.Name == "Target").RequeryCanExecute();
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="CollectionViewModel{AttributeMapItemViewModel}"/> that represents a collection of <see cref="AttributeMapItemViewModel"/>.
        /// </summary>
        public CollectionViewModel<AttributeMapItemViewModel> AttributeMap { get; private set; }

        /// <summary>
        /// Gets the <see cref=" ScriptSettingsViewModel"/> of platform script.
        /// </summary>
        public ScriptSettingsViewModel PlatformScript { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityTransformViewModel"/> class.
        /// </summary>
        /// <param name="entityTransform">A instance of <see cref="alnevan.galnelio.entity.EntityTransform"/> that initializes the <see cref="EntityTransformViewModel"/>.</param>
        public EntityTransformViewModel(alnevan.galnelio.entity.EntityTransform entityTransform)
            : base(entityTransform)
        {
            // These menu items are created before Source and Target are assigned further down,
            // because both setters look them up with First().
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Source", Label = "Add Source...", CanExecuteAction = () => Source == null, ExecuteAction = AddSource });
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Target", Label = "Add Target...", CanExecuteAction = () => Target == null, ExecuteAction = AddTarget });
            // The null entry acts as a menu separator. The lookups use m?.Name so they skip past
            // it.
            TreeMenuItems.Add(null);
            TreeMenuItems.Add(new TreeItemMenuViewModel { Name = "Remove", Label = "Remove", CanExecuteAction = () => ParentViewModel.CanRemoveChild(this), ExecuteAction = () => ParentViewModel.Children.Remove(this) });

            // The platform script is always present, and it cannot be removed because CanRemove is
            // false.
            PlatformScript = new ScriptSettingsViewModel(entityTransform.PlatformScript) { DisplayName = "Platform Script", CanRemove = false };
            Children.Add(PlatformScript);

            if (Resource.Source != null)
            {
                // At this point IsAppOpening decides whether the loaded child gets selected in the
                // tree.
                Source = new EntityTransformEntityViewModel(entityTransform.Source) { DisplayName = "Source" };
            }

            if (Resource.Target != null)
            {
                Target = new EntityTransformEntityViewModel(entityTransform.Target) { DisplayName = "Target" };
            }

            // The attribute map is created last, so it is added to Children after the script and
            // the source and target nodes. Any later Sort may still reorder them.
            AttributeMap = new ResourceCollectionViewModel<AttributeMapItemViewModel, EntityTransformAttributeMapItem>("AttributeMapItem.png", Resource.AttributeMap, a => new AttributeMapItemViewModel(a)) { DisplayName = "Attribute Map" };
            AttributeMap.TreeMenuItems.Add(new TreeItemMenuViewModel { Label = "Add Attribute Map Item...", ExecuteAction = AddAttributeMapItem });
            Children.Add(AttributeMap);
        }

        #endregion

        #region Initializing/Uninitializing

        /// <inheritdoc />
        protected override void OnInitializeViewModel()
        {
            base.OnInitializeViewModel();
        }

        /// <inheritdoc />
        protected override void OnUninitializeViewModel()
        {
            base.OnUninitializeViewModel();
        }

        #endregion

        #region Inspector

        /// <summary>
        /// Creates the default inspectable object builder.
        /// </summary>
        /// <returns>An instance of <see cref="InspectableObjectBuilder"/> that represents the default inspectable object builder for this view model.</returns>
        protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
        {
            return base.CreateInspectableObjectBuilder();
        }

        #endregion

        #region Events

        /// <inheritdoc />
        protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs e)
        {
            // This keeps Source and Target in step when a child is removed some other way, for
            // example through its own Remove menu item. The reference checks mean that removing
            // any other child leaves both unchanged.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var childViewModel in e.OldItems)
                {
                    if (childViewModel == Source)
                        Source = null;
                    else if (childViewModel == Target)
                        Target = null;
                }
            }

            base.OnChildrenChanged(e);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Adds new attribute map item.
        /// </summary>
        private void AddAttributeMapItem()
        {
            AttributeMap.Children.Add(new AttributeMapItemViewModel(new EntityTransformAttributeMapItem()));
        }

        /// <summary>
        /// Adds new source.
        /// </summary>
        private void AddSource()
        {
            // The "Source" label is what EntityTransformEntityViewModel checks to decide which
            // editors to show. It is set in the initializer, before the setter adds the node to
            // the tree.
            Source = new EntityTransformEntityViewModel(new EntityTransformEntity()) { DisplayName = "Source" };
        }

        /// <summary>
        /// Adds new target.
        /// </summary>
        private void AddTarget()
        {
            // The "Target" label turns on the target-only editors: data source, attribute prefix
            // and load defaults.
            Target = new EntityTransformEntityViewModel(new EntityTransformEntity()) { DisplayName = "Target" };
        }

        #endregion

        #region ICloneableViewModel Members

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <param name="parent">The new parent view model.</param>
        /// <returns>A new instance of <see cref="ViewModel"/> that clones this instance.</returns>
        ViewModel ICloneableViewModel.Clone(ViewModel parent)
        {
            // The copied resource is passed through the constructor, which rebuilds the script,
            // source, target and attribute map nodes from the copy.
            var clonedEntityTransform = new alnevan.galnelio.entity.EntityTransform(Resource);
            return new EntityTransformViewModel(clonedEntityTransform);
        }

        #endregion
    }
}
