/*
 * Holds five expression strings for an auto-number step: an entity definition name, an attribute
 * name, a parent entity, a parent entity id and a partition entity id. Each pair of overloads
 * reads or writes one literal key in the inherited Properties store, and each setter returns this
 * for chaining. Values are stored exactly as given, and nothing here evaluates or checks the
 * expressions.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
	[Bindable(true)]
	public class SetAutoNumberDirective : Directive
	{
		/// <summary>
		/// Only the directive name is kept here; the setting keys are inline literals, so each
		/// getter and setter must keep matching spellings.
		/// </summary>
		public static class Names
		{
			public const string SetAutoNumber = "SetAutoNumber";
		}

		[Bindable(true)]
		[ExpressionEditor]
		public string EntityDefName() { return Properties.String("EntityDefName"); }

		public SetAutoNumberDirective EntityDefName(string entityDefName)
		{
			Properties.String("EntityDefName", entityDefName);
			return this;
		}

		[Bindable(true)]
		[ExpressionEditor]
		public string AttributeName() { return Properties.String("AttributeName"); }

		public SetAutoNumberDirective AttributeName(string attributeName)
		{
			Properties.String("AttributeName", attributeName);
			return this;
		}

		[Bindable(true)]
		[ExpressionEditor]
		public string ParentEntity() { return Properties.String("ParentEntity"); }

		public SetAutoNumberDirective ParentEntity(string parentEntity)
		{
			Properties.String("ParentEntity", parentEntity);
			return this;
		}

		[Bindable(true)]
		[ExpressionEditor]
		public string ParentEntityId() { return Properties.String("ParentEntityId"); }

		public SetAutoNumberDirective ParentEntityId(string parentEntityId)
		{
			Properties.String("ParentEntityId", parentEntityId);
			return this;
		}

		[Bindable(true)]
		[ExpressionEditor]
		public string PartitionEntityId() { return Properties.String("PartitionEntityId"); }

		public SetAutoNumberDirective PartitionEntityId(string partitionEntityId)
		{
			Properties.String("PartitionEntityId", partitionEntityId);
			return this;
		}

		/// <summary>
		/// Passes the literal "SetAutoNumber" rather than Names.SetAutoNumber. The two strings are
		/// equal now, and changing one without the other would make them differ.
		/// </summary>
		public SetAutoNumberDirective() : base("SetAutoNumber") { }
		public SetAutoNumberDirective(PropertyCollection properties) : base(properties) { }
	}
}
