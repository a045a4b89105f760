/*
 * Exposes a schedule's five time offsets for editing. Each property passes straight through to the
 * resource and raises a dirty change notification only when the value actually differs.
 */
namespace alnevan.resourcebuilder.kBuilder.Project.App.WorkflowDef.WorkflowActivity.Settings.Notification
{
	#region Using Directives

	using System;
	using System.ComponentModel;
	using System.IO.Compression;

	using Caliburn.Micro;
	using Gemini.Framework;


	using Core;
	using Helpers;
	using Gemini.Framework.Services;

	using Gemini.Modules.Inspector.Inspectors;
	using Gemini.Modules.Inspector;

	using Galnelio = alnevan.galnelio;
	using k = alnevan.galnelio;
	using WPF = System.Windows;

	#endregion

	public class ScheduleViewModel : ResourceViewModel<Galnelio.scheduling.Schedule>
	{
		#region Constructors

		public ScheduleViewModel(Galnelio.scheduling.Schedule schedule) : base(schedule)
		{
		}
		#endregion
		#region Overidden Properties

		public override Uri IconSource => ImageSourceHelper.GetResource("Schedule.png");

		public override bool CanOpen => false;

		/// <summary>
		/// A schedule has no name: the getter returns null, assignments are ignored, and the
		/// property is hidden from browsing.
		/// </summary>
		[Browsable(false)]
		public override string Name
		{
			get => null;
			set
			{

			}
		}

		#endregion
		#region Properties

		/// <summary>
		/// Offsets are stored exactly as entered, with no range check or normalisation. Setting 90
		/// minutes keeps MinuteOffset at 90 rather than turning it into 1 hour and 30 minutes, and
		/// negative values are stored unchanged.
		/// </summary>
		[DisplayName("Minute Offset")]
		public long MinuteOffset
		{
			get => this.Resource.MinuteOffset;
			set
			{
				if (this.Resource.MinuteOffset != value)
				{
					this.Resource.MinuteOffset = value;
					DirtyNotifyOfPropertyChange(() => this.MinuteOffset);
				}
			}
		}

		[DisplayName("Hour Offset")]
		public long HourOffset
		{
			get => this.Resource.HourOffset;
			set
			{
				if (this.Resource.HourOffset != value)
				{
					this.Resource.HourOffset = value;
					DirtyNotifyOfPropertyChange(() => this.HourOffset);
				}
			}
		}

		[DisplayName("Day Offset")]
		public long DayOffset
		{
			get => this.Resource.DayOffset;
			set
			{
				if (this.Resource.DayOffset != value)
				{
					this.Resource.DayOffset = value;
					DirtyNotifyOfPropertyChange(() => this.DayOffset);
				}
			}
		}

		[DisplayName("Week Offset")]
		public long WeekOffset
		{
			get => this.Resource.WeekOffset;
			set
			{
				if (this.Resource.WeekOffset != value)
				{
					this.Resource.WeekOffset = value;
					DirtyNotifyOfPropertyChange(() => this.WeekOffset);
				}
			}
		}

		[DisplayName("Month Offset")]
		public long MonthOffset
		{
			get => this.Resource.MonthOffset;
			set
			{
				if (this.Resource.MonthOffset != value)
				{
					this.Resource.MonthOffset = value;
					DirtyNotifyOfPropertyChange(() => this.MonthOffset);
				}
			}
		}
		#endregion
		#region Methods

		protected override void OnInitializeViewModel()
		{
			base.OnInitializeViewModel();
		}
		#endregion
	}
}
