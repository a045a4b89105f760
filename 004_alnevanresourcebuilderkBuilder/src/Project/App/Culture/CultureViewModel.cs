/*
 * Wraps a culture resource in a tree-node view model. Its Name is the display name derived from
 * the stored culture code, and assigning Name always throws. A static list of neutral cultures
 * sorted by display name is built once and is also what the culture prompt offers. When a culture
 * is added outside app opening, every label is told about it. Removing a culture first deletes the
 * label children whose culture name matches, then detaches the culture node itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Project.App.Label;

namespace alnevan.resourcebuilder.kBuilder.Project.App.Culture {
	/// <summary>
	/// View model for <see cref="alnevan.galnelio.culture.Culture"/>
	/// </summary>
	public class CultureViewModel : ResourceViewModel<alnevan.galnelio.culture.Culture> {

		#region Public Properties

		public static CultureInfo[] CultureInfos { get; private set; }

		public override bool CanOpen {
			get {
				return false;
			}
		}

		[ReadOnly(true)]
		public override string Name {
			get {
				if(string.IsNullOrEmpty(Resource.Code)) {
					return null;
				}

				return CultureInfo.GetCultureInfo(Resource.Code).DisplayName;
			}
			set {
				throw new InvalidOperationException("Name is can not be set.");
			}
		}

		[BrowsableAttribute(false)]
		public string Code {
			get {
				return Resource.Code;
			}
			set {
				if (Resource.Code != value) {
					Resource.Code = value;
					DirtyNotifyOfPropertyChange();
				}
			}
		}

		public override Uri IconSource {
			get {
				return ImageSourceHelper.GetResource("Label.png");
			}
		}

		#endregion

		#region Constructors

		static CultureViewModel() {
			CultureInfos = CultureInfo.GetCultures(CultureTypes.NeutralCultures).OrderBy(ci => ci.DisplayName).ToArray();
		}

		public CultureViewModel(alnevan.galnelio.culture.Culture culture)
			: base(culture) {

			TreeMenuItems.Add(new TreeItemMenuViewModel() {
				Name = "Remove",
				Label = "Remove",
				CanExecuteAction = () => {
					// Remove stays disabled for the default culture code even when the parent
					// would allow removing the child.
					return this.ParentViewModel.CanRemoveChild(this) && Code != AppViewModel.DefaultCultureCode;
				},
				ExecuteAction = RemoveCulture
			});
		}

		#endregion

		protected override void OnInitializeViewModel() {
			base.OnInitializeViewModel();
			//notify dependents that we were added
			if (!ApplicationService.IsAppOpening) {
				foreach (var l in App.Labels) {
					l.OnCultureAdded(this);
				}
			}
		}

		public void RemoveCulture() {
			//remove all labels that reference this culture
			var labelsToRemove = from lvm in App.Labels.SelectMany(lvm => lvm.GetChildren<LabelViewModel>())
								 where lvm.CultureName == Name
								 select lvm;

			// Matches compare against Name, which is the display name rather than the code.
			// ToArray snapshots the lazy query before any removal, so the collections it walks are
			// not changed while it is being enumerated.
			foreach (var lvm in labelsToRemove.ToArray()) {
				lvm.ParentViewModel.Children.Remove(lvm);
			}

			ParentViewModel.Children.Remove(this);
		}
	}
}
