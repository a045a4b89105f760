/*
 * A required-value validation rule whose data tag and always-validate flag are kept in the
 * inherited property collection; its default message key is always the fixed "ValidationRequired".
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.validation;

public class IsRequired : Validation
{
	public string? DataTag()
	{
		return Properties.String(Names.DataTag);
	}

	public IsRequired DataTag(string? dataTag)
	{
		Properties.String(Names.DataTag, dataTag);
		return this;
	}
	
	public bool AlwaysValidateIsRequired()
	{
		// An absent flag reads as false.
		return Properties.BoolOrDefault(Names.AlwaysValidateIsRequired, false)!.Value;
	}

	public IsRequired AlwaysValidateIsRequired(bool alwaysValidateIsRequired)
	{
		Properties.Bool(Names.AlwaysValidateIsRequired, alwaysValidateIsRequired);
		return this;
	}

	public override string? DefaultMessageKey()
	{
		return "ValidationRequired";
	}
	
	public IsRequired() : base(Names.IsRequired)
	{ 
	}

	public IsRequired(PropertyCollection properties) : base(properties)
	{
	}
	
	public static class Names
	{
		/// <summary>
		/// Public so ValidationFactory can match the property name "IsRequired" when rebuilding a
		/// rule from a collection.
		/// </summary>
		public const string IsRequired = "IsRequired";
		public const string DataTag = "DataTag";
		public const string Message = "Message";
		public const string AlwaysValidateIsRequired = "AlwaysValidateIsRequired";
	}
}
