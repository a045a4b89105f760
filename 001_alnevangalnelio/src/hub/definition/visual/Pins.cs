/*
 * Declares a field type named Pins with no settings of its own beyond those of Field. Type and the
 * default property-set name are both Pins.
 */
using alnevan.galnelio.hub.definition.approval;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
	[Bindable(true)]
	public class Pins : Field<Pins>
	{
		public override string Type
		{
			get { return "Pins"; }
		}

		#region Constructors
		public Pins() : base("Pins")
		{
		}

		public Pins(PropertyCollection properties) : base(properties)
		{
		}
		#endregion
	}
}
