/*
 * A single typed value kept in a property collection. Each typed setter writes its own key and
 * also records DataType. GetValue uses DataType to choose which key to read and render as a
 * string. An optional condition sits in a nested condition collection cached in _conditions and
 * rebuilt by onPropertiesSet.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using System;
using System.Linq;

namespace alnevan.galnelio.hub.valueset;

public class Value : Propertied	
{
	private ConditionCollection? _conditions;
	
	/// <summary>
	/// An absent DataType reads as Text.
	/// </summary>
	public EntityAttributeDataType DataType() => Properties.EnumOrDefault<EntityAttributeDataType>(Names.DataType, EntityAttributeDataType.Text);

	public Value DataType(EntityAttributeDataType dataType)
	{
		Properties.Enum<EntityAttributeDataType>(Names.DataType, dataType);
		return this;
	}

	public string? Text()
	{
		return Properties.String(Names.Text);
	}

	public Value Text(string? text)
	{
		Properties.String(Names.Text, text);
		// Setting the type with the value makes GetValue read the key written last; older keys
		// stay stored, so Integer(5) then Text("a") keeps both, but GetValue returns "a".
		DataType(EntityAttributeDataType.Text);
		return this;
	}

	public int Integer()
	{
		return Properties.Int(Names.Integer);
	}

	public Value Integer(int integer)
	{
		Properties.Int(Names.Integer, integer);
		DataType(EntityAttributeDataType.Integer);
		return this;
	}


	public bool Boolean()
	{
		return Properties.Bool(Names.Boolean);
	}

	public Value Boolean(bool boolean)
	{
		Properties.Bool(Names.Boolean, boolean);
		DataType(EntityAttributeDataType.Boolean);
		return this;
	}

	public decimal Decimal()
	{
		return Properties.Decimal(Names.Decimal);
	}

	public Value Decimal(decimal dec)
	{
		Properties.Decimal(Names.Decimal, dec);
		DataType(EntityAttributeDataType.Number);
		return this;
	}

	public DateTime DateTime()
	{
		return Properties.DateTime(Names.DateTime);
	}

	public Value DateTime(DateTime dateTime)
	{
		Properties.DateTime(Names.DateTime, dateTime);
		DataType(EntityAttributeDataType.DateTime);
		return this;
	}
	
	/// <summary>
	/// Each branch renders with the type's default ToString, so Integer(42) gives "42", while
	/// decimals and dates follow the current culture, for example 1.5m as "1.5" or "1,5".
	/// </summary>
	public string? GetValue()
	{
		switch (DataType())
		{
			case EntityAttributeDataType.Text:
				return Text();
			case EntityAttributeDataType.Integer:
				return Integer().ToString();
			case EntityAttributeDataType.Number:
				return Decimal().ToString();
			case EntityAttributeDataType.DateTime:
				return DateTime().ToString();
			case EntityAttributeDataType.Boolean:
				return Boolean().ToString();
			default:
				// Any other data type falls back to the text key, with an empty string instead of
				// null when no text is stored; the Text case itself can still return null.
				return Text() ?? "";
		}
	}
	
	public Condition? Condition()
		=> _conditions?.FirstOrDefault();

	public Value Condition(Condition? condition)
	{
		setCondition(condition);
		return this;
	}

	/// <summary>
	/// The collection is created even for a null condition, so clearing always leaves an empty
	/// nested collection; at most one condition is kept.
	/// </summary>
	private void setCondition(Condition? condition)
	{
		if (_conditions == null)
		{
			_conditions = new ConditionCollection(Properties.New(Names.Condition));
		}
		else
		{
			_conditions.Clear();
		}

		if (condition != null)
		{
			_conditions.Add(condition);
		}
	}
	
	public Value() : base(Names.Value)
	{
	}

	public Value(PropertyCollection properties) : base(properties)
	{
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();

		// With no nested "Condition" entry, _conditions keeps its previous value.
		if (Properties.Properties(Names.Condition) is {} conditionProperties)
		{
			_conditions = new ConditionCollection(conditionProperties);
		}
	}

	private static class Names
	{
		public const string Value = "Value";
		public const string Condition = "Condition";
		public const string Integer = "Integer";
		public const string Boolean = "Boolean";
		public const string Text = "Text";
		public const string Decimal = "Decimal";
		public const string DateTime = "DateTime";
		public const string DataType = "DataType";
	}
}
