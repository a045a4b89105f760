/*
 * Defines a condition named Items that groups child conditions and adds a path string and a path
 * mode. Children are passed to the base constructor either as a sequence or as params. Both
 * setters return the instance for chaining.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition
{
	[Bindable(true)]
	public class ItemsCondition : Condition
	{
		/// <summary>
		/// Names is protected, so subclasses can reuse these keys.
		/// </summary>
		protected static class Names
		{
			public const string Path = "Path";
			public const string PathMode = "PathMode";
		}

		[Bindable(true)]
		[PathEditor]
		public string Path()
		{
			return Properties.String(Names.Path);
		}
		public ItemsCondition Path(string path)
		{
			Properties.String(Names.Path, path);
			return this;
		}

		[Bindable(true)]
		public alnevan.galnelio.hub.condition.PathMode PathMode()
		{
			// An unset mode reads as AllOf.
			return  Properties.EnumOrDefault<alnevan.galnelio.hub.condition.PathMode>(Names.PathMode, alnevan.galnelio.hub.condition.PathMode.AllOf);
		}
		public ItemsCondition PathMode(alnevan.galnelio.hub.condition.PathMode pathMode)
		{
			Properties.Enum<alnevan.galnelio.hub.condition.PathMode>(Names.PathMode, pathMode);
			return this;
		}

		public ItemsCondition()
			: base("Items")
		{
		}

		public ItemsCondition(IEnumerable<Condition> conditions)
			: base("Items", conditions)
		{
		}
		/// <summary>
		/// The params form lets callers write new ItemsCondition(a, b) without building a list
		/// first.
		/// </summary>
		public ItemsCondition(params Condition[] conditions)
			: base("Items", conditions)
		{
		}

		public ItemsCondition(PropertyCollection properties)
			: base(properties)
		{
		}
	}
}
