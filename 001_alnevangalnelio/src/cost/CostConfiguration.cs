/*
 * Keeps an ordered list of Status entries inside the object's property collection and creates the
 * backing StatusCollection only when it is first needed. Statuses are added through Status(),
 * rebuilt in onPropertiesSet from a stored "Statuses" collection, and IBuild.Prepare makes sure
 * the collection exists.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using System.ComponentModel;

namespace alnevan.galnelio.cost
{
	[Bindable(true)]
	public class CostConfiguration : Propertied, IBuild
	{
		/// <summary>
		/// Stays null until a status is added, Prepare runs, or onPropertiesSet finds a stored
		/// "Statuses" collection. Readers should go through Statuses(), which handles the null.
		/// </summary>
		private StatusCollection _statuses;
		
		[Bindable(true)]
		public static class Names
		{
			public const string CostConfiguration = "CostConfiguration";
			public const string Statuses = "Statuses";
		}

		#region Constructors

		public CostConfiguration()
			: base(Names.CostConfiguration)
		{
		}

		public CostConfiguration(PropertyCollection properties)
			: base(properties)
		{
		}

		#endregion

		[Bindable(true)]
		public IOrdered<Status> Statuses()
		{
			// Returns the shared empty ordered set instead of null, so callers can enumerate
			// without checking first.
			return _statuses ?? OrderedHelper<Status>.Empty;
		}

		public CostConfiguration Status(Status status)
		{
			// Must run before Add because the field may still be null.
			createStatuses();
			_statuses.Add(status);
			return this;
		}

		private void createStatuses()
		{
			if (null == _statuses)
			{
				// Builds the collection on the child properties returned by Properties.New under
				// the "Statuses" name.
				_statuses = new StatusCollection(Properties.New(Names.Statuses));
			}
		}

		/// <summary>
		/// Called when the propertied objects properties have been set.  
		/// This allows the object to perform internal initialization following construction.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var propertyCollection = Properties.Properties(Names.Statuses);
			if (null != propertyCollection)
			{
				// Replaces the field only when stored status properties exist; otherwise the field
				// keeps its current value.
				_statuses = new StatusCollection(propertyCollection);
			}
		}

		void IBuild.Prepare()
		{
			// Only makes sure the collection exists; it adds no statuses.
			createStatuses();
		}
	}
}
