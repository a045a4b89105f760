/*
 * An items action that keeps an ordered list of process parameter paths in a nested ParameterPaths
 * collection, mirrored by a cached field. ParameterPath creates the collection if needed and then
 * appends to it. ParameterPaths returns the cache, or a shared empty list when there is none.
 * onPropertiesSet restores the cache from stored properties. IBuild.Prepare creates the collection
 * ahead of time, even when no path is ever added.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.process;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition
{
	public class ProcessItemsAction : ItemsAction, IBuild
	{
		internal static class Names
		{
			public const string ProcessItems = "ProcessItems";
			public const string ParameterPaths = "ParameterPaths";
		}

		private ProcessParameterPathCollection _parameterPaths;

		public ProcessItemsAction ParameterPath(ProcessParameterPath parameterPath)
		{
			createParameterPaths();
			_parameterPaths.Add(parameterPath);
			return this;
		}

		/// <summary>
		/// Creates the nested node only once, so repeated adds go into the same collection.
		/// </summary>
		private void createParameterPaths()
		{
			if (_parameterPaths == null) {
				_parameterPaths = new ProcessParameterPathCollection(Properties.New(Names.ParameterPaths));
			}
		}

		/// <summary>
		/// Expects the collection to exist already, from an earlier ParameterPath call, from
		/// Prepare, or from loaded properties.
		/// </summary>
		public ProcessItemsAction RemoveParameterPath(ProcessParameterPath parameterPath)
		{
			_parameterPaths.Remove(parameterPath);
			return this;
		}

		public IOrdered<ProcessParameterPath> ParameterPaths()
		{
			return _parameterPaths ?? OrderedHelper<ProcessParameterPath>.Empty;
		}

		public ProcessItemsAction(string name) : base(name)
		{
		}

		public ProcessItemsAction(PropertyCollection properties) : base(properties)
		{
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			PropertyCollection properties = Properties.Properties("ParameterPaths");
			if (properties != null) {
				_parameterPaths = new ProcessParameterPathCollection(properties);
			}
		}

		void IBuild.Prepare()
		{
			createParameterPaths();
		}
	}
}
