/*
 * Carries four free-form string settings for an integration step: an entity id, an entity type, a
 * direction and a mode. Each is read and written under a literal key in the inherited Properties
 * store, and each setter returns this for chaining.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class SageIntacctIntegrationDirective : Directive
	{
		/// <summary>
		/// This constant is public and is passed to the base constructor as the directive's name.
		/// </summary>
		public const string DirectiveName = "SageIntacctIntegration";

		/// <summary>
		/// The keys are inline literals rather than constants, so a getter and its setter must
		/// spell the key exactly the same way.
		/// </summary>
		public string EntityId() { return Properties.String("EntityId"); }

		public SageIntacctIntegrationDirective EntityId(string entityId)
		{
			Properties.String("EntityId", entityId);
			return this;
		}

		public string EntityType() { return Properties.String("EntityType"); }

		public SageIntacctIntegrationDirective EntityType(string entityType)
		{
			Properties.String("EntityType", entityType);
			return this;
		}

		public string Direction() { return Properties.String("Direction"); }

		public SageIntacctIntegrationDirective Direction(string direction)
		{
			Properties.String("Direction", direction);
			return this;
		}

		public string Mode() { return Properties.String("Mode"); }

		public SageIntacctIntegrationDirective Mode(string mode)
		{
			Properties.String("Mode", mode);
			return this;
		}

		public SageIntacctIntegrationDirective() : base(DirectiveName) { }
		public SageIntacctIntegrationDirective(PropertyCollection properties) : base(properties) { }
	}
}
