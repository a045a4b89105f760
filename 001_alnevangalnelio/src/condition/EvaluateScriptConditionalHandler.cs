namespace alnevan.galnelio.condition
{
	/// <summary>
	/// Represents a method that may be invoked to evaluate the conditional script. 
	/// </summary>
	public delegate bool EvaluateScriptConditionalHandler(Conditional conditional);
}
