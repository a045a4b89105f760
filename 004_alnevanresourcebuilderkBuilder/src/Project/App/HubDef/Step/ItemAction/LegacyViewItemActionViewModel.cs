/*
 * Extends the base item action with the View, Parameters, IsModal and PreviewOnly fields of a
 * legacy view action. Each one forwards to the LegacyViewItemAction resource and marks the model
 * dirty only when its value changes. The inspector gains a combo box for View that is filled from
 * the app's view list. Cloning builds a new view model over a new resource made from cloned
 * properties.
 */
using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;
using Gemini.Modules.Inspector;
using System;
using System.ComponentModel;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Step.ItemAction
{
	public class LegacyViewItemActionViewModel : ItemActionViewModel, ICloneableViewModel
	{
		#region Property Accessors

		/// <summary>
		/// Hides the base Resource with a cast; the constructor accepts only LegacyViewItemAction,
		/// so the cast holds for resources passed in there.
		/// </summary>
		public LegacyViewItemAction Resource
		{
			get { return (LegacyViewItemAction) base.Resource; }
		}

		public override Uri IconSource
		{
			get { return ImageSourceHelper.GetResource ("LegacyViewItemAction.png"); }
		}

		[Browsable (false)]
		public string View
		{
			get { return Resource.View (); }
			set
			{
				if (Resource.View () != value)
				{
					Resource.View (value);
					DirtyNotifyOfPropertyChange (nameof (View));
				}
			}
		}

		public string Parameters
		{
			get { return Resource.Parameters (); }
			set
			{
				if (Resource.Parameters () != value)
				{
					Resource.Parameters (value);
					DirtyNotifyOfPropertyChange (nameof (Parameters));
				}
			}
		}

		[DisplayName ("Is Modal")]
		public bool? IsModal
		{
			get { return Resource.IsModal (); }
			set
			{
				// With bool?, null and false compare as different, so changing between them counts
				// as a change and marks the model dirty.
				if (Resource.IsModal () != value)
				{
					Resource.IsModal (value);
					DirtyNotifyOfPropertyChange (nameof (IsModal));
				}
			}
		}

		[DisplayName ("Preview Only")]
		public bool PreviewOnly
		{
			get { return Resource.PreviewOnly (); }
			set
			{
				if (Resource.PreviewOnly () != value)
				{
					Resource.PreviewOnly (value);
					DirtyNotifyOfPropertyChange (nameof (PreviewOnly));
				}
			}
		}

		#endregion

		#region Constructors

		public LegacyViewItemActionViewModel (LegacyViewItemAction LegacyViewItemAction) : base (LegacyViewItemAction)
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

		#region Helpers

		protected override InspectableObjectBuilder CreateInspectableObjectBuilder ()
		{
			// The View editor is added to the same General group that the base class fills with
			// the actor and label editors.
			return base.CreateInspectableObjectBuilder ()
				 .WithCollapsibleGroup (GeneralCategory, g => g
					 .WithEditor (this, a => a.View, new ComboBoxEditorViewModel<string, System.Collections.Generic.IEnumerable<string>> (App, () => App.ViewList))
					);
		}

		#endregion

		#region ICloneableViewModel Implementation

		ViewModel ICloneableViewModel.Clone (ViewModel parent)
		{
			// The parent argument is not used; the copy gets its own resource, built from
			// Resource.Properties.Clone(), instead of sharing this one.
			return new LegacyViewItemActionViewModel (new LegacyViewItemAction (Resource.Properties.Clone ()));
		}

		#endregion
	}
}
