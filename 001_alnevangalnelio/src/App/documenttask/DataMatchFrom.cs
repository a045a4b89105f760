/*
 * Wraps the From part of a data match: one entity definition string kept in Properties, created
 * empty under the From name or around an existing property collection.
 */
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.app.documenttask;

[Bindable(true)]
public class DataMatchFrom : Propertied
{
	public static class Names
	{
		public const string From = "From";
	}

	[Bindable(true)]
	[EntityDefEditor(true, true)]
	public string? EntityDef() => Properties.String("EntityDef");
	
	public DataMatchFrom EntityDef(string? entityDef)
	{
		Properties.String("EntityDef", entityDef);
		return this;
	}

	public DataMatchFrom() : base("From")
	{
	}
	
	public DataMatchFrom(PropertyCollection properties) : base(properties)
	{
	}
}
