/*
 * Shared base for conditions that compare a value. The non-generic class holds the getters, and
 * the generic class adds setters that return the concrete type T for chaining. Plain settings live
 * directly in the property collection, while Current, DateOffset and Currency are nested
 * collections cached as objects. The generic setters write both forms, and onPropertiesSet
 * rebuilds the cached objects from stored properties. The comparison value can come from several
 * sources, each in its own property: a literal, an expression, a list, a path, a variable or a
 * setting.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition;

public abstract class TypeCondition : Condition
{
    /// <summary>
    /// Cached wrappers over nested property collections; each is null until it is set or found in
    /// the properties.
    /// </summary>
    protected Current _current = null;
    protected DateOffset _dateOffset = null;
    protected Currency _currency = null;

    [Bindable(true)]
    public DataConditionType ConditionType() => Properties.EnumOrDefault<DataConditionType>(Names.Type, DataConditionType.Contains);

    [Bindable(true)]
    public Current Current() => _current;

    [Bindable(true)]
    public DateOffset DateOffset() => _dateOffset;

    [Bindable(true)]
    public string Value() => Properties.String(Names.Value);

    /// <summary>
    /// Reads the "ValueExpression" property, which the generic ValueExpression setter writes.
    /// </summary>
    [Bindable(true)]
    public string ValueExpresion() => Properties.String(Names.ValueExpression);

    [Bindable(true)]
    public string Values() => Properties.String(Names.Values);

    [Bindable(true)]
    [PathEditor]
    public string ValuePath() => Properties.String(Names.ValuePath);

    [Bindable(true)]
    [VariableEditor]
    public string ValueVariable() => Properties.String(Names.ValueVariable);

    // AppName.SettingName or SettingName
    [Bindable(true)]
    public string ValueSetting() => Properties.String("ValueSetting");

    [Bindable(true)]
    public Currency Currency() => _currency;

    /// <summary>
    /// Null when no precision is stored, since null is the fallback passed in.
    /// </summary>
    [Bindable(true)]
    public int? Precision() => Properties.IntOrDefault(Names.Precision, null);

    protected TypeCondition(string name) : base(name) { }
    protected TypeCondition(PropertyCollection properties) : base(properties) { }

    protected override void onPropertiesSet()
    {
        base.onPropertiesSet();

        // A nested collection missing from the properties leaves the matching cached object
        // unchanged rather than clearing it.
        var current = Properties.Properties(Names.Current);
        if (current != null)
            _current = new Current(current);

        var dateOffset = Properties.Properties(Names.DateOffset);
        if (dateOffset != null)
            _dateOffset = new DateOffset(dateOffset);

        // Currency uses a literal key, which must match the literal used by the Currency setter
        // for the round trip to work.
        var currency = Properties.Properties("Currency");
        if (currency != null)
            _currency = new Currency(currency);
    }

    protected static class Names
    {
        public const string Type = "Type";
        public const string Value = "Value";
        public const string ValueExpression = "ValueExpression";
        public const string Values = "Values";
        public const string ValuePath = "ValuePath";
        public const string ValueVariable = "ValueVariable";
        public const string DateOffset = "DateOffset";
        public const string Current = "Current";
        public const string Precision = "Precision";
    }
}

/// <summary>
/// The constraint lets each setter return this as T; if T is not the instance's runtime type, the
/// as cast yields null.
/// </summary>
public abstract class TypeCondition<T> : TypeCondition where T : TypeCondition
{
    public T ConditionType(DataConditionType conditionType)
    {
        Properties.Enum<DataConditionType>(Names.Type, conditionType);
        return this as T;
    }

    public T Current(Current current)
    {
        _current = current;
        // A null current stores null, clearing the stored and cached values together.
        Properties.Properties(Names.Current, current?.Properties);
        return this as T;
    }

    public T DateOffset(DateOffset dateOffset)
    {
        _dateOffset = dateOffset;
        // Updates the cache first, then stores its properties, or null when no offset is given.
        Properties.Properties(Names.DateOffset, _dateOffset?.Properties);
        return this as T;
    }

    public T Value(string value)
    {
        Properties.String(Names.Value, value);
        return this as T;
    }

    public T ValueExpression(string value)
    {
        Properties.String(Names.ValueExpression, value);
        return this as T;
    }

    public T Values(string values)
    {
        Properties.String(Names.Values, values);
        return this as T;
    }

    public T ValuePath(string valuePath)
    {
        Properties.String(Names.ValuePath, valuePath);
        return this as T;
    }

    public T ValueVariable(string valueVariable)
    {
        Properties.String(Names.ValueVariable, valueVariable);
        return this as T;
    }

    public T ValueSetting(string settingName)
    {
        Properties.String("ValueSetting", settingName);
        return this as T;
    }

    public T Currency(Currency currency)
    {
        _currency = currency;
        // A null currency stores null, so the cache and the stored properties stay in step.
        Properties.Properties("Currency", currency?.Properties);
        return this as T;
    }

    public T Precision(int? precision)
    {
        Properties.Int(Names.Precision, precision);
        return this as T;
    }

    protected TypeCondition(string name) : base(name) {}
    protected TypeCondition(PropertyCollection properties) : base(properties) { }
}
