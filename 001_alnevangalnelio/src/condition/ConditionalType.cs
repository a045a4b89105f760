namespace alnevan.galnelio.condition
{
	/// <summary>
	/// Enumerations of conditional type.
	/// </summary>
	public enum ConditionalType
	{
		/// <summary>
		/// And = 0 is the default value of an unset conditional.
		/// </summary>
		And = 0, 
		Or, 
		Attribute, 
		Parameter, 
		Parentheses,
        Property,
		Expression,
		Literal,
		Script,
        AlwaysTrue,
		Role, 
		Group,
        App,
        Step,
        Hub,

        // The name kBuilder's legacy data view template gives a condition over its nested ones;
        // it is read, written and evaluated as an And group.
        NotIsNullOrEmpty
	}
}
