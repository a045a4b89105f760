/*
 * Describes a pair of a path and an event. Path and Event are kept as strings in the property
 * collection. An optional PathEventVariables object is kept twice: as a nested collection under
 * Variables and as a cached wrapper. The Variables setter updates both copies, and onPropertiesSet
 * rebuilds the wrapper from the stored nested collection.
 */
using System.ComponentModel;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	[Bindable(true)]
	public class PathEvent : Propertied
	{
		/// <summary>
		/// Cached wrapper around the Variables nested collection. The Variables getter reads only
		/// this field.
		/// </summary>
		private PathEventVariables _variables;

		[Bindable(true)]
		public string Path()
		{
			return Properties.String("Path");
		}

		public PathEvent Path(string path)
		{
			Properties.String("Path", path);
			return this;
		}

		[Bindable(true)]
		public string Event()
		{
			return Properties.String("Event");
		}

		public PathEvent Event(string @event)
		{
			Properties.String("Event", @event);
			return this;
		}

		[Bindable(true)]
		public PathEventVariables Variables()
		{
			return _variables;
		}

		public PathEvent Variables(PathEventVariables variables)
		{
			Properties.Properties("Variables", variables?.Properties);
			_variables = variables;
			return this;
		}

		public PathEvent() : base("PathEvent")
		{
		}

		public PathEvent(PropertyCollection properties) : base(properties)
		{
		}

		public static PathEvent Create(PropertyCollection properties)
		{
			return new PathEvent(properties);
		}

		protected override void onPropertiesSet()
		{
			// If there is no Variables node, the cached wrapper keeps its previous value.
			PropertyCollection properties = Properties.Properties("Variables");
			if (properties != null) {
				_variables = new PathEventVariables(properties);
			}
		}
	}
}
