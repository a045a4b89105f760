/*
 * A hub event naming a message and an action, both stored as strings; its label combines the hub
 * path with them.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.command;

public class MessageActionEvent : HubEvent<MessageActionEvent>
{
	public override string EventName => "MessageAction";

	public string? ActionName() => Properties.String( Names.ActionName );

	public MessageActionEvent ActionName( string? actionName )
	{
		Properties.String( Names.ActionName, actionName );
		return this;
	}

	public string? MessageName() => Properties.String( Names.MessageName );

	public MessageActionEvent MessageName( string? messageName )
	{
		Properties.String( Names.MessageName, messageName );
		return this;
	}

	public MessageActionEvent()
		: base( nameof( MessageActionEvent ) )
	{
	}

	public MessageActionEvent( HubPath? hubPath )
		: base( nameof( MessageActionEvent ), hubPath )
	{
	}
	
	public MessageActionEvent( PropertyCollection properties )
		: base( properties )
	{
	}

	/// <summary>
	/// For example, path text P, message M and action A give "P-M:A". Null parts become empty, so
	/// an event with nothing set is labelled "-:".
	/// </summary>
	public override string GetEventLabel()
	{
		return HubPath()?.ToString() + "-" + MessageName() + ":" + ActionName();
	}

	private static class Names
	{
		public const string MessageActionEvent		= nameof( MessageActionEvent );
		public const string MessageName				= nameof( MessageName );
		public const string ActionName				= nameof( ActionName );
	}	
}
