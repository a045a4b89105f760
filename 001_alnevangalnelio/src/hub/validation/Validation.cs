/*
 * Abstract base for validation rules, keeping their shared settings as plain properties and an
 * optional condition in a nested condition collection that is also cached in _condition.
 * Subclasses add their own settings and supply DefaultMessageKey. onPropertiesSet rebuilds the
 * cached collection from the nested "Condition" properties, so a rule loaded from properties
 * reports the same condition as one built through the setter.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.ui;
using System.Linq;

namespace alnevan.galnelio.hub.validation;

public abstract class Validation : Propertied
{
	protected ConditionCollection? _condition;

	public abstract string? DefaultMessageKey();
	
	public string? AttributeName()
	{
		return Properties.String(Names.AttributeName);
	}

	public Validation AttributeName(string? attributeName)
	{
		Properties.String(Names.AttributeName, attributeName);
		return this;
	}

	/// <summary>
	/// Reports only the first condition; the setter keeps at most one.
	/// </summary>
	public Condition? Condition()
	{
		return _condition?.FirstOrDefault();
	}

	/// <summary>
	/// Existing conditions are cleared first, so passing null leaves an empty collection rather
	/// than removing it; the collection is created only when a non-null condition first arrives.
	/// </summary>
	public Validation Condition(Condition? condition)
	{
		if (_condition != null)
		{
			_condition.Clear();
		}

		if (condition != null)
		{
			if (_condition == null)
			{
				_condition = new ConditionCollection(Properties.New(Names.Condition));
			}
			_condition.Add(condition);
		}

		return this;
	}

	public string? EntityPath()
	{
		return Properties.String(Names.EntityPath);
	}

	public Validation EntityPath(string? entityPath)
	{
		Properties.String(Names.EntityPath, entityPath);
		return this;
	}

	public string? LabelNavigation()
	{
		return Properties.String(Names.LabelNavigation);
	}
	
	public Validation LabelNavigation(string? path)
	{
		Properties.String(Names.LabelNavigation, path);
		return this;
	}
	
	public string? Message()
	{
		return Properties.String(Names.Message);
	}

	public Validation Message(string? message)
	{
		Properties.String(Names.Message, message);
		return this;
	}

	public DataTagValidationMode ValidationMode()
	{
		// An absent mode reads as DataTagValidationMode.Default.
		return Properties.EnumOrDefault<DataTagValidationMode>(Names.ValidationMode, DataTagValidationMode.Default);
	}

	public Validation ValidationMode(DataTagValidationMode validationMode)
	{
		Properties.Enum<DataTagValidationMode>(Names.ValidationMode, validationMode);
		return this;
	}

	public Validation(string name) : base(name)
	{
	}

	public Validation(PropertyCollection properties) : base(properties)
	{
	}

	protected override void onPropertiesSet()
	{
		base.onPropertiesSet();
		
		// With no nested "Condition" entry, _condition keeps whatever it held before.
		if (Properties.Properties(Names.Condition) is {} conditionProperties)
		{
			_condition = new ConditionCollection(conditionProperties);
		}
	}

	private static class Names
	{
		public const string AttributeName = "AttributeName";
		public const string Condition = "Condition";
		public const string EntityPath = "EntityPath";
		public const string LabelNavigation = "LabelNavigation";
		public const string Message = "Message";
		public const string ValidationMode = "ValidationMode";
	}
}
