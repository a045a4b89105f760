/*
 * A command supplement with an ordered Command collection and an optional SupplementPosition, both
 * rebuilt from Properties in onPropertiesSet. Setting Position writes to Properties and also
 * caches the object, so the stored tree and the field stay in step.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
	public class AddHubDefCommand : HubDefCommand
	{
		private PropertiedCollection<Command> _commands;
		private SupplementPosition _position;

		public AddHubDefCommand() : base("Add")
		{
		}

		public AddHubDefCommand(PropertyCollection properties) : base(properties)
		{
		}

		public SupplementPosition Position()
		{
			return _position;
		}

		public AddHubDefCommand Position(SupplementPosition position)
		{
			Properties.Properties(AddSupplement.Names.Position, position?.Properties);
			_position = position;
			return this;
		}

		/// <summary>
		/// Returns the collection as IOrdered, which gives callers ordering operations only.
		/// </summary>
		public IOrdered<Command> Commands()
		{
			return _commands;
		}

		protected override void onPropertiesSet()
		{
			_commands = new PropertiedCollection<Command>(Properties);
			PropertyCollection p = Properties.Properties(AddSupplement.Names.Position);
			if (p != null)
			{
				_position = new SupplementPosition(p);
			}
		}
	}
}
