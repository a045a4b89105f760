/*
 * A uniqueness validation rule that stores a Path string in its properties and always reports the
 * fixed default message key "ValidationUnique".
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.validation;

public class IsUnique : Validation
{
	public string? Path()
	{
		return Properties.String(Names.Path);
	}

	/// <summary>
	/// Returns the base Validation type, so calls chained after it see only Validation members.
	/// </summary>
	public Validation Path(string? path)
	{
		Properties.String(Names.Path, path);
		return this;
	}

	public override string? DefaultMessageKey()
	{
		return "ValidationUnique";
	}
	
	public IsUnique() : base(Names.IsUnique)
	{
	}

	public IsUnique(PropertyCollection properties) : base(properties)
	{
	}

	public static class Names
	{
		public const string IsUnique = "IsUnique";
		public const string Path = "Path";
	}
}
