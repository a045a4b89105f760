/*
 * Defines a type condition named Flag that stores one string, the flag, under the key Flag; the
 * setter returns the instance so calls chain.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition
{
	[Bindable(true)]
	public class FlagCondition : TypeCondition<FlagCondition>
	{
		private static class Names
		{
			public const string Flag = "Flag";
		}

		[Bindable(true)]
		public string Flag()
		{
			return Properties.String(Names.Flag);
		}

		public FlagCondition Flag(string flag)
		{
			Properties.String(Names.Flag, flag);
			return this;
		}

		public FlagCondition()
			: base("Flag")
		{
		}

		public FlagCondition(PropertyCollection properties)
			: base(properties)
		{
		}
	}
}
