/*
 * Keeps recycle bin settings in a property collection. The Disabled flag reads false when unset.
 * The Internal section is stored both as a property sub-collection named "Internal" and as a
 * cached RecycleBinInternal object.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.entity
{
	public class RecycleBin : Propertied
	{
		private RecycleBinInternal _optimizations;

		public RecycleBin()
			: base("RecycleBin") { }

		public RecycleBin(PropertyCollection properties)
			: base(properties) { }

		[Bindable(true)]
		public bool Disabled() { return Properties.BoolOrDefault("Disabled", false).Value; }
		public RecycleBin Disabled(bool disabled) { Properties.Bool("Disabled", disabled); return this; }

		[Bindable(true)]
		public RecycleBinInternal Internal() { return _optimizations; }
		/// <summary>
		/// The setter both caches the object and adds its properties, so the section is kept when
		/// the properties are saved.
		/// </summary>
		public RecycleBin Internal(RecycleBinInternal optimizations) { _optimizations = optimizations; Properties.Add(optimizations.Properties); return this; }

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			// Loading rebuilds the cached object from the "Internal" sub-collection; when that
			// section is absent the cache keeps its previous value.
			PropertyCollection propertyCollection = Properties.Properties("Internal");
			if (propertyCollection != null)
			{
				_optimizations = new RecycleBinInternal(propertyCollection);
			}
		}

	}
}
