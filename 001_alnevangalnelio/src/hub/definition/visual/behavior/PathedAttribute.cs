/*
 * Attribute holding one Path string; Create is the factory PathedAttributeCollection uses to wrap
 * each stored child.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual.behavior;

public class PathedAttribute : Propertied
{
	public PathedAttribute()
		: base(Names.Attribute)
	{
	}

	public string Path() => Properties.String(Names.Path);

	public PathedAttribute Path(string path)
	{
		Properties.String(Names.Path, path);
		return this;
	}

	public PathedAttribute(PropertyCollection properties)
		: base(properties)
	{
	}

	/// <summary>
	/// Wraps any property collection without checking its name.
	/// </summary>
	public static PathedAttribute Create(PropertyCollection properties) =>
		new PathedAttribute(properties);

	private static class Names
	{
		public const string Attribute = "Attribute";
		public const string Path = "Path";
	}
}
