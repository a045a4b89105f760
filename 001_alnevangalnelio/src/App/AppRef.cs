/*
 * References another app by Ref, with a label, behavior and availability setting, plus an optional
 * disabled-when condition stored in a condition collection. The copy constructor rebuilds that
 * condition from its cloned properties rather than sharing it.
 */
using System.ComponentModel;
using System.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.loader;
using alnevan.galnelio.app.loader;
using alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.app
{
	[Loader(typeof(AppRefLoader))]
	public class AppRef : AppResourceBase
	{
		public AppRef()
		{
		}

		public AppRef(AppRef other)
		{
			this.Ref = other.Ref;
			this.Behavior = other.Behavior;
			this.AvailableIn = other.AvailableIn;
			this.Label = other.Label;
			this.PreferLabelsFromApp = other.PreferLabelsFromApp;

			if (other.DisabledWhen() != null)
			{
				this.DisabledWhen(ConditionFactory.CreateCondition(other.DisabledWhen().Properties.Clone()));
			}
		}

		public string            Ref { get; set; }

		public string            Label { get; set; }

		public bool              PreferLabelsFromApp { get; set; }

		public AppRefBehavior    Behavior { get; set; }

		public AppRefAvailableIn AvailableIn { get; set; }

		#region DisabledWhen
		protected ConditionCollection _disabledWhen;
		/// <summary>
		/// Returns the first stored condition, or null when none has been set.
		/// </summary>
		[Bindable(true)]
		public Condition DisabledWhen()
		{
			ConditionCollection conditions = this._disabledWhen;

			if (conditions == null)
				return null;

			return conditions.FirstOrDefault();
		}

		/// <summary>
		/// Creates the collection on first use and clears it otherwise, so after each call it holds
		/// just the passed condition; returns this for chaining.
		/// </summary>
		public AppRef DisabledWhen(Condition disabledWhen)
		{
			if (this._disabledWhen == null)
				this._disabledWhen = new ConditionCollection("DisabledWhens");
			else
				this._disabledWhen?.Clear();

			this._disabledWhen.Add(disabledWhen);
			return this;
		}
		#endregion DisabledWhen
	}
}
