/*
 * Root tree node for data tag configuration. It has a fixed, read-only name and one child
 * collection mirroring the resource's DataTags list, whose menu prompts for a name and adds a new
 * tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Helpers;
namespace alnevan.resourcebuilder.kBuilder.Project.App.AppConfiguration.DataTagConfiguration
{
	public class DataTagConfigurationViewModel : ResourceViewModel<alnevan.galnelio.configuration.DataTagConfiguration>
	{
		[ReadOnly(true)]
		public override string Name
		{
			get
			{
				// The name is constant and writes are ignored, so ReadOnly only stops the grid
				// from offering an edit.
				return "Data Tag Configuration";
			}
			set
			{
			}
		}

		public override Uri IconSource => ImageSourceHelper.GetResource("DataTag.png");

		public override bool CanOpen => false;

		public CollectionViewModel<DataTag.DataTagViewModel> DataTags { get; private set; }

		public DataTagConfigurationViewModel(alnevan.galnelio.configuration.DataTagConfiguration dataTagConfiguration) : base(dataTagConfiguration)
		{
			DataTags = new ResourceCollectionViewModel<DataTag.DataTagViewModel, alnevan.galnelio.ui.DataTag>("DataTag.png", base.Resource.DataTags, (alnevan.galnelio.ui.DataTag d) => new DataTag.DataTagViewModel(d))
			{
				DisplayName = "Data Tags"
			};
			DataTags.TreeMenuItems.Add(new alnevan.resourcebuilder.kBuilder.Core.TreeItemMenuViewModel
			{
				Label = "Add Data Tag...",
				ExecuteAction = AddDataTag
			});
			base.Children.Add(DataTags);
		}

		protected override void OnInitializeViewModel()
		{
			base.OnInitializeViewModel();
		}

		protected override void OnUninitializeViewModel()
		{
			base.OnUninitializeViewModel();
		}

		private void AddDataTag()
		{
			// The prompt uses the application's name rule, which DataTagViewModel's Name setter
			// also enforces. A null or empty result adds nothing.
			string text = Core.ViewModel.Shell.ShowInput("New Data Tag", "Enter a name for the data tag:", "The name of the data tag is invalid.", (string n) => Core.ViewModel.Shell.ApplicationService.IsValidName(n));
			if (!string.IsNullOrEmpty(text))
			{
				DataTags.Children.Add(new DataTag.DataTagViewModel(new alnevan.galnelio.ui.DataTag
				{
					Name = text
				}));
			}
		}
	}
}
