using System;
using System.ComponentModel;
using alnevan.galnelio.entity;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using alnevan.resourcebuilder.kBuilder.Project.App.Shared.ScriptSettings;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntityTransform.Attribute
{
    /// <summary>
    /// Represents a view model that contains the entity related information for a entity transform's attribute map item.
    /// </summary>
    public class AttributeMapItemViewModel : ResourceViewModel<EntityTransformAttributeMapItem>, ICloneableViewModel
    {
        /// <summary>
        /// Gets or sets the name of <see cref="AttributeMapItemViewModel"/>.
        /// </summary>
        [Browsable(false)]
        public override string Name { get => null; set { } }

        /// <summary>
        /// Gets the icon of <see cref="AttributeMapItemViewModel"/>.
        /// </summary>
        public override Uri IconSource => ImageSourceHelper.GetResource("Attribute.png");

        /// <summary>
        /// Gets a value that indicates whether can open this <see cref="AttributeMapItemViewModel"/>.
        /// </summary>
        public override bool CanOpen => false;

        /// <summary>
        /// Gets or sets the source attribute.
        /// </summary>
        [DisplayName("Source Attribute")]
        public string SourceAttribute { get => Resource.SourceAttribute; set { if (Resource.SourceAttribute != value) { Resource.SourceAttribute = value; DisplayName = SourceAttribute + " -> " + TargetAttribute; DirtyNotifyOfPropertyChange(); } } }

        /// <summary>
        /// Gets or sets the target attribute.
        /// </summary>
        [DisplayName("Target Attribute")]
        public string TargetAttribute { get => Resource.TargetAttribute; set { if (Resource.TargetAttribute != value) { Resource.TargetAttribute = value; DisplayName = SourceAttribute + " -> " + TargetAttribute; DirtyNotifyOfPropertyChange(); } } }

        /// <summary>
        /// Gets or sets the transform.
        /// </summary>
        public string Transform { get => Resource.Transform; set { if (Resource.Transform != value) { Resource.Transform = value; DirtyNotifyOfPropertyChange(); } } }

        /// <summary>
        /// Gets or sets the attribute template.
        /// </summary>
        [DisplayName("Attribute Template")]
        public string AttributeTemplate { get => Resource.AttributeTemplate; set { if (Resource.AttributeTemplate != value) { Resource.AttributeTemplate = value; DirtyNotifyOfPropertyChange(); } } }

        /// <summary>
        /// Gets or sets a value indicating whether indicates that this attribute should use the default value of always.
        /// </summary>
        [DisplayName("Always Default")]
        public bool AlwaysDefault { get => Resource.AlwaysDefault; set { if (Resource.AlwaysDefault != value) { Resource.AlwaysDefault = value; DirtyNotifyOfPropertyChange(); } } }

        /// <summary>
        /// Gets or sets the operation for this attribute map item.
        /// </summary>
        public EntityAttributeTransformOperationType Operation { get => Resource.Operation; set { if (Resource.Operation != value) { Resource.Operation = value; DirtyNotifyOfPropertyChange(); } } }

        /// <summary>
        /// Gets or sets the amount to append or append an array element, null/empty value indicates default format rules apply based on source type.
        /// </summary>
        [DisplayName("Append Format")]
        public string AppendFormat { get => Resource.AppendFormat; set { if (Resource.AppendFormat != value) { Resource.AppendFormat = value; DirtyNotifyOfPropertyChange(); } } }

        /// <summary>
        /// Gets the <see cref=" ScriptSettingsViewModel"/> of platform script.
        /// </summary>
        public ScriptSettingsViewModel PlatformScript { get; private set; }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeMapItemViewModel"/> class.
        /// </summary>
        /// <param name="entityTransformAttributeMapItem">A instance of <see cref="EntityTransformAttributeMapItem"/> that initializes the <see cref="AttributeMapItemViewModel"/>.</param>
        public AttributeMapItemViewModel(EntityTransformAttributeMapItem entityTransformAttributeMapItem)
            : base(entityTransformAttributeMapItem)
        {
            // The label is set only when at least one side has a value, so a new empty item keeps
            // its default label instead of showing " -> ". An item with only a source, such as
            // "id", shows "id -> ".
            if (!string.IsNullOrEmpty(SourceAttribute) || !string.IsNullOrEmpty(TargetAttribute))
            {
                DisplayName = SourceAttribute + " -> " + TargetAttribute;
            }

            // Every map item owns exactly one platform script node, and it cannot be removed
            // because CanRemove is false.
            PlatformScript = new ScriptSettingsViewModel(entityTransformAttributeMapItem.PlatformScript) { DisplayName = "Platform Script", CanRemove = false };
            Children.Add(PlatformScript);
        }

        #endregion

        #region Initializing/Uninitializing

        /// <inheritdoc />
        protected override void OnInitializeViewModel()
        {
            // The Remove command is added at initialization, once ParentViewModel is available,
            // and removes this item from the attribute map collection.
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
            return base.CreateInspectableObjectBuilder();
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
            // Only the resource is copied. Passing the copy through the constructor recomputes the
            // label and builds a new script node for it.
            var clonedEntityTransformAttributeMapItem = new EntityTransformAttributeMapItem(Resource);
            return new AttributeMapItemViewModel(clonedEntityTransformAttributeMapItem);
        }

        #endregion
    }
}
