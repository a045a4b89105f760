/*
 * Presents one Propagation resource for the tree and the inspector. Its single editable value is
 * the path, read and written through the resource's Path accessor methods, and that path also
 * serves as the tree label. Name is hidden and always null. The inspector's path editor is given
 * one root, a composite name built from the app's root name and the enclosing entity definition's
 * name.
 */
using System;
using Gemini.Modules.Inspector;
using Gemini.Modules.Inspector.Inspectors;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.EntityDef.Attribute.Propagation
{
	[LocalizedDisplayName(typeof(PropagationViewModel))]
	public class PropagationViewModel : ResourceViewModel<alnevan.galnelio.entity.Propagation>
	{

		#region Protected Properties

		public override Uri IconSource => ImageSourceHelper.GetResource("Propagation.png");

		#endregion

		#region Public Properties

		[System.ComponentModel.Browsable(false)]
		public override string Name
		{
			get
			{
				// Always null, and the setter ignores assignments; the Path, not a name,
				// identifies the propagation.
				return null;
			}
			set
			{
			}
		}

		public override bool CanOpen => false;

		[System.ComponentModel.Browsable(false)]
		public string Path
		{
			get
			{
				return Resource.Path();
			}
			set
			{
				// A changed path also updates the tree label and marks the item dirty. An
				// unchanged path does nothing.
				if (Resource.Path() != value)
				{
					Resource.Path(value);
					DisplayName = value;
					DirtyNotifyOfPropertyChange(nameof(Path));
				}
			}
		}

		#endregion
		public PropagationViewModel(alnevan.galnelio.entity.Propagation propagation) : base(propagation) 
		{
			// The tree label starts as the resource's current path.
			DisplayName = Path;

			this.TreeMenuItems.Add(new TreeItemMenuViewModel()
			{
				Name = "Remove",
				Label = "Remove",
				CanExecuteAction = () => ParentViewModel.CanRemoveChild(this),
				ExecuteAction = () => ParentViewModel.Children.Remove(this)
			});
		}

		#region Private Members

		protected override void OnInitializeViewModel()
		{
			base.OnInitializeViewModel();
		}

		protected override InspectableObjectBuilder CreateInspectableObjectBuilder()
		{
			// The enclosing entity definition is looked up each time the inspector is built, so
			// its current name is used as the path root.
			var entityDef = GetAncestorViewModel<EntityDefViewModel>();

			return base.CreateInspectableObjectBuilder()
				.WithCollapsibleGroup(GeneralCategory, g => g
					.WithEditor(this, p => p.Path, new PathEditorViewModel(this.App, new string[] { ObjectNameHelper.CreateCompositeObjectName(this.App.RootName, entityDef.Name) }))
				);

			}

		#endregion
	}
}
