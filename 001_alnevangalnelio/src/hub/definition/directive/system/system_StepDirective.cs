/*
 * A generic system step directive that stores step, action and entity strings along with an
 * optional persistence flag.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive.system
{
	[Bindable(false)]
	public class system_StepDirective : Directive
	{
		public string Step()
		{
			return Properties.String("Step");
		}

		public system_StepDirective Step(string step)
		{
			Properties.String("Step", step);
			return this;
		}

		public string Action()
		{
			return Properties.String("Action");
		}

		public system_StepDirective Action(string action)
		{
			Properties.String("Action", action);
			return this;
		}

		public string Entity()
		{
			return Properties.String("Entity");
		}

		public system_StepDirective Entity(string entity)
		{
			Properties.String("Entity", entity);
			return this;
		}
		public bool? DisablePersistence()
		{
			// Returns null when the key is absent, so an unset flag can be told apart from an
			// explicit false.
			return Properties.BoolOrDefault("DisablePersistence", null);
		}

		public system_StepDirective DisablePersistence(bool? disablePersistence)
		{
			Properties.Bool("DisablePersistence", disablePersistence);
			return this;
		}

		public system_StepDirective() : base(Names.system_Step) { }

		public system_StepDirective(PropertyCollection properties) : base(properties) { }
		
		public static class Names
		{
			public const string system_Step = "system_Step";
		}

	}
}
