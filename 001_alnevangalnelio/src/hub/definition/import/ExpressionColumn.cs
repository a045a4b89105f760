/*
 * Import column whose content comes from a Value expression rather than a source attribute; it
 * refuses the AttributeName, IsKey and DefaultValue setters by throwing NotSupportedException.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.import 
{
	public class ExpressionColumn : ImportColumn
	{

		public string Value()
		{
			return Properties.String(Names.Value);
		}
		public ExpressionColumn Value(string value)
		{
			Properties.String(Names.Value, value);
			return this;
		}

		/// <summary>
		/// Only the setters throw; the inherited getters still return stored values or their
		/// defaults, for example AttributeName() falls back to Name().
		/// </summary>
		public override ImportColumn AttributeName(string name)
		{
			throw buildException(Names.AttributeName);
		}
		public override ImportColumn IsKey(bool value)
		{
			throw buildException(Names.IsKey);
		}
		public override ImportColumn DefaultValue(string name)
		{
			throw buildException(Names.DefaultValue);
		}
	
		public ExpressionColumn()
			: base(Names.Expression)
		{
		}
		public ExpressionColumn(PropertyCollection properties) 
			: base(properties)
		{
		}
		
		private static NotSupportedException buildException(string attributeName)
		{
			return new NotSupportedException("Expression column does not support the " + attributeName + " attribute.");
		}
	}
}
