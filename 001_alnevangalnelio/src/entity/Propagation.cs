/*
 * Wraps a property collection holding one Path string, read and written through the paired Path
 * methods. The setter returns the instance so calls can be chained. The copy constructor works
 * over a clone of the source properties. PropagationCollection builds each item over its own
 * property collection through createPropagation.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    public class Propagation : Propertied
	{
		public string Path() { return Properties.String(Names.Path); }
		public Propagation Path(string path) { Properties.String(Names.Path, path); return this; }

		public Propagation()
			: base(Names.Propagation) { }

		public Propagation(PropertyCollection properties)
			: base(properties) { }

		public Propagation(Propagation propagation)
			: this(propagation.Properties.Clone()) { }

		private static class Names
		{
			public const string Propagation = "Propagation";
			public const string Path = "Path";
		}
	}

	public class PropagationCollection : PropertiedCollection<Propagation>
	{
		public PropagationCollection(string name)
			: base(name, createPropagation) { }

		public PropagationCollection(PropertyCollection properties)
			: base(properties, createPropagation) { }

		private static Propagation createPropagation(PropertyCollection properties)
		{
			return new Propagation(properties);
		}
	}
}
