/*
 * Presents a data-source From resource as a tree node whose properties write straight through to
 * the resource. A property marks the view model dirty only when its value actually changes.
 * DisplayName is fixed to "From" and ignores assignment. A rename throws when the application
 * service rejects the name. The inspector adds an entity-definition combo box, fed by the app's
 * entity definition list plus an empty choice, that is visible only while Type is Entity or None.
 */
using Caliburn.Micro;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Inspectors;

namespace alnevan.resourcebuilder.kBuilder.Project.App.DataSource.From {
	public class FromViewModel : ResourceViewModel<alnevan.galnelio.data.From> {

		public override Uri IconSource { get { return ImageSourceHelper.GetResource("From.png"); } }

		public override string DisplayName {
			get { return "From"; }
			set {
				//prevent default setting of displayname to name
			}
		}
		
		public override string Name {
			get {
				return Resource.Name;
			}
			set {
				if (Resource.Name != value) {
					// Validation runs only when the value differs, so reassigning the current name
					// never throws.
					if (!Core.ViewModel.Shell.ApplicationService.IsValidName(value)) {
						throw new Exception("Invalid Name");
					}
					Resource.Name = value;
					DirtyNotifyOfPropertyChange();
				}
			}
		}

		public string Alias {
			get {
				return Resource.Alias;
			}
			set {
				if (Resource.Alias != value) {
					Resource.Alias = value;
					DirtyNotifyOfPropertyChange();
				}
			}
		}

		public alnevan.galnelio.data.FromSourceType Type {
			get {
				return Resource.Type;
			}
			set {
				if (Resource.Type != value) {
					Resource.Type = value;
					DirtyNotifyOfPropertyChange();
				}
			}
		}

		[BrowsableAttribute(false)]
		[DisplayName("Entity Definition")]
		public string EntityDef {
			get {
				return Resource.EntityDef;
			}
			set {
				if (Resource.EntityDef != value) {
					Resource.EntityDef = value;
					DirtyNotifyOfPropertyChange();
				}
			}
		}

		public override bool CanOpen {
			get {
				return false;
			}
		}

		public FromViewModel(alnevan.galnelio.data.From from) : base(from) {

			
		}

		protected override void OnInitializeViewModel() {

			base.OnInitializeViewModel();
		}

		protected override Gemini.Modules.Inspector.InspectableObjectBuilder CreateInspectableObjectBuilder() {
			return base.CreateInspectableObjectBuilder()
				.WithCollapsibleGroup(GeneralCategory, g => g
					.WithEditor(this, a => a.EntityDef, new ComboBoxEditorViewModel<string, IEnumerable<string>>(App, () => App.EntityDefList)
						.IncludeEmpty()
						.WithVisibilityConditional(() => Type == alnevan.galnelio.data.FromSourceType.Entity || Type == alnevan.galnelio.data.FromSourceType.None, this, a => a.Type))
				);
		}
	}
}
