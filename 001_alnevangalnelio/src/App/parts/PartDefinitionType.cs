/*
 * Part kinds numbered from Default at 0; the explicit 10 on Step equals its position anyway, so
 * Start is 11 and Approval is 19.
 */
namespace alnevan.galnelio.app.parts
{
	public enum PartDefinitionType
	{
		Default = 0,
		Function,
		OnEvent,
		ViewDef,
		Form,
		ContentRegion,
		MapDef,
		Query,
		DirectiveSet,
		VariableSet,
		Step = 10,
		Start,
		Activity,
		LogDef,
		Log,
		LogAction,
		ImportDef,
		Actor,
		Sharing,
		Approval
	}
}
