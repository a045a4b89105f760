/*
 * Describes a view directive that names a view, step and action as string settings and can hold a
 * parts reference as a nested property collection. The reference is cached in a field, which its
 * setter and onPropertiesSet keep in step with the "PartReference" entry. Name() exposes the view
 * name as the directive's name.
 */
using alnevan.galnelio.app.parts;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class ViewDirective : Directive, IAppPartReference, IPropertied
	{
		private PartsReference _partReference;

		[Bindable(true)]
		[StepEditor]
		public string Step()
		{
			return base.Properties.String("Step");
		}

		public ViewDirective Step(string step)
		{
			base.Properties.String("Step", step);
			return this;
		}

		[Bindable(true)]
		public string Action()
		{
			return base.Properties.String("Action");
		}

		public ViewDirective Action(string action)
		{
			base.Properties.String("Action", action);
			return this;
		}


		[Bindable(true)]
		public string ViewName()
		{
			return base.Properties.String("ViewName");
		}

		public ViewDirective ViewName(string viewName)
		{
			base.Properties.String("ViewName", viewName);
			return this;
		}

		public string Name()
		{
			// Name() returns the view name itself, so changing ViewName also changes Name.
			return ViewName();
		}

		public PartsReference PartReference()
		{
			return _partReference;
		}

		public ViewDirective PartReference(PartsReference partReference)
		{
			// Writes the entry before the field. A null argument hands null to the property
			// collection and clears the cached reference.
			base.Properties.Properties("PartReference", (partReference == null) ? null : partReference.Properties);
			_partReference = partReference;
			return this;
		}

		protected override void onPropertiesSet()
		{
			base.onPropertiesSet();
			PropertyCollection partReference = base.Properties.Properties("PartReference");
			// An absent entry leaves the cached reference unchanged.
			if (partReference != null)
			{
				_partReference = new PartsReference(partReference);
			}
		}

		public ViewDirective()
			: base("View")
		{
		}

		public ViewDirective(PropertyCollection properties)
			: base(properties)
		{
		}

		
        public static class Names
		{
			public const string View = "View";

			public const string ViewName = "ViewName";

			public const string Action = "Action";

			public const string Step = "Step";
		}
	}
}
