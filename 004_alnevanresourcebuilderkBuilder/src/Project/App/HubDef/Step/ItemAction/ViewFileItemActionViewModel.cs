/*
 * Extends the base item action with a Path field for a view-file action. Path forwards to the
 * ViewFileItemAction resource and marks the model dirty only when its value changes. The inspector
 * edits Path with a path editor that draws on entity definitions from the enclosing hub
 * definition. Cloning builds a new view model over a new resource made from cloned properties.
 */
using Gemini.Modules.Inspector;
using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using System;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.ItemAction
{
	public class ViewFileItemActionViewModel : ItemActionViewModel, ICloneableViewModel
	{
		#region Property Accessors

		/// <summary>
		/// The cast holds because the constructor accepts only ViewFileItemAction.
		/// </summary>
		public ViewFileItemAction Resource
		{
			get { return (ViewFileItemAction) base.Resource; }
		}

		public override Uri IconSource
		{
			get { return ImageSourceHelper.GetResource ("ViewFileItemAction.png"); }
		}

		[Browsable (false)]
		public string Path
		{
			get { return Resource.Path (); }
			set
			{
				if (Resource.Path () != value)
				{
					Resource.Path (value);
					DirtyNotifyOfPropertyChange (nameof (Path));
				}
			}
		}

		#endregion

		#region Constructors

		public ViewFileItemActionViewModel (ViewFileItemAction viewFileItemAction) : base (viewFileItemAction)
		{
		}

		#endregion

		#region ViewModel Overrides

		protected override void OnInitializedViewModel ()
		{
			base.OnInitializedViewModel ();
		}

		protected override void OnUninitializeViewModel ()
		{
			base.OnUninitializeViewModel ();
		}

		#endregion

		#region Protected Helpers

		protected override InspectableObjectBuilder CreateInspectableObjectBuilder ()
		{
			var hubDef = GetAncestorViewModel<HubDefViewModel> ();

			return base.CreateInspectableObjectBuilder ()
				.WithCollapsibleGroup (GeneralCategory, g => g
					 .WithEditor (this, a => a.Path, new PathEditorViewModel (App, hubDef.GetEntityDefs (this, false, false, true, true), null, null))
					);
		}

		#endregion

		#region ICloneableViewModel Implementation

		ViewModel ICloneableViewModel.Clone (ViewModel parent)
		{
			// The parent argument is not used; the clone's resource is built from
			// Resource.Properties.Clone().
			return new ViewFileItemActionViewModel (new ViewFileItemAction (Resource.Properties.Clone ()));
		}

		#endregion
	}
}
