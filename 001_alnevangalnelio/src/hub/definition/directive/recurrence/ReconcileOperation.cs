/*
 * Describes a reconcile step in a recurrence, made of a series, a "from" part and a "to" part.
 * Each setter writes the part's collection under its key and caches the typed object.
 * onPropertiesSet rebuilds these cached objects from a loaded collection.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.directive.recurrence
{
	[Bindable(true)]
	public class ReconcileOperation : RecurrenceOperation
	{
		private RecurrenceFrom _from;
		private RecurrenceTo _to;
		private Series _series;

		[Bindable(true)]
		public Series Series()
		{
			return _series;
		}

		public ReconcileOperation Series(Series series)
		{
			Properties.Properties(Names.Series, series?.Properties);
			_series = series;
			
			return this;
		}

		[Bindable(true)]
		public RecurrenceTo To()
		{
			return _to;
		}

		public ReconcileOperation To(RecurrenceTo to)
		{
			Properties.Properties(Names.To, to?.Properties);
			_to = to;

			return this;
		}

		[Bindable(true)]
		public RecurrenceFrom From()
		{
			return _from;
		}

		public ReconcileOperation From(RecurrenceFrom from)
		{
			Properties.Properties(Names.From, from?.Properties);
			_from = from;

			return this;
		}

		public ReconcileOperation(): base(Names.ReconcileOperation) { }

		public ReconcileOperation(PropertyCollection properties) : base(properties) { }

		/// <summary>
		/// Each cached part is rebuilt only when its key exists, so a part that was never set reads
		/// as null.
		/// </summary>
		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var series = Properties.Properties(Names.Series);
			if (series != null)
			{
				_series = new Series(series);
			}
			var to = Properties.Properties(Names.To);
			if (to != null)
			{
				_to = new RecurrenceTo(to);
			}

			var from = Properties.Properties(Names.From);
			if (from != null)
			{
				_from = new RecurrenceFrom(from);
			}
		}

		/// <summary>
		/// nameof yields "Series", "To" and "From" as the keys, while the operation itself is named
		/// "Reconcile".
		/// </summary>
		public static class Names
		{
			public const string ReconcileOperation = "Reconcile";
			public const string Series = nameof(Series);
			public const string To = nameof(To);
			public const string From = nameof(From);
		}
	}
}
