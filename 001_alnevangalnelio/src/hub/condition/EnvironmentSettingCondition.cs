/*
 * Defines a type condition named EnvironmentSetting with one string, Name, read and written under
 * the same key; the setter returns the instance for chaining.
 */
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition
{
	[Bindable(false)]
	public class EnvironmentSettingCondition : TypeCondition<EnvironmentSettingCondition>
	{
		private static class Names
		{
			public const string Name = "Name";
		}

		[Bindable(true)]
		public string Name()
		{
			return Properties.String(Names.Name);
		}

		public EnvironmentSettingCondition Name(string name)
		{
			Properties.String(Names.Name, name);
			return this;
		}

		public EnvironmentSettingCondition()
			: base("EnvironmentSetting")
		{
		}

		public EnvironmentSettingCondition(PropertyCollection properties)
			: base(properties)
		{
		}
	}
}
