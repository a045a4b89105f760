/*
 * Holds the inflow directives of a step in a property collection named Inflow by default, with the
 * directives kept under a Directives sub-collection. The copy constructor builds a fresh
 * PropertyCollection from another inflow's properties. onPropertiesSet reloads the directives
 * field from the stored key after the base logic runs.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.directive;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.hub.definition
{
	public class StepInflow : Propertied, IBuild
	{
		private static class Names 		
		{
			public const string Inflow = "Inflow";
			public const string Name = "Name";
			public const string Directives = "Directives";
		}

		protected  DirectiveCollection _directives;

		public StepInflow() : base("Inflow")
		{
		}

		public StepInflow(PropertyCollection properties) : base(properties)
		{
		}

		public StepInflow(StepInflow inflow) : base(new PropertyCollection(inflow.Properties))
		{
		}

		public StepInflow Directive(Directive directive)
		{
			createDirectives();

			_directives.Add(directive);

			return this;
		}

		private void createDirectives()
		{
			if (_directives == null)
			{
				_directives = new DirectiveCollection(Properties.New(Names.Directives));
			}
		}

		public StepInflow RemoveDirective(Directive directive)
		{
			// The directives collection must already exist, from Directive, IBuild.Prepare or
			// loaded data; otherwise this throws.
			_directives.Remove(directive);

			return this;
		}

		public IOrdered<Directive> Directives()
		{
			// An inflow without directives yields an empty placeholder rather than null.
			return _directives ?? OrderedHelper<Directive>.Empty;
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();

			var directiveCollection = Properties.Properties(Names.Directives);

			if (directiveCollection != null)
			{
				_directives = new DirectiveCollection(directiveCollection);
			}
		}

		void IBuild.Prepare()
		{
			createDirectives();
		}
	}
}
