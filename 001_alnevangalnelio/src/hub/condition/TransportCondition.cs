/*
 * Condition named "Transport" with three settings: a condition type, an app name and a target
 * company path. The condition type defaults to HasPartitionMap when unset. Each setting is stored
 * in the property collection, and each setter returns the same instance for chaining.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition;

[Bindable(true)]
public class TransportCondition : Condition
{
    public TransportCondition() : base(Names.Entity) { }
    public TransportCondition(PropertyCollection properties) : base(properties) { }

    [Bindable(true)]
    public TransportConditionType ConditionType() => Properties.EnumOrDefault<TransportConditionType>(Names.Type, TransportConditionType.HasPartitionMap);
    public TransportCondition ConditionType(TransportConditionType conditionType)
    {
        Properties.Enum<TransportConditionType>(Names.Type, conditionType);
        return this;
    }

    [Bindable(true)]
    [AppNameEditor(false)]
    public string AppName() => Properties.String(Names.AppName);
    public TransportCondition AppName(string value)
    {
        Properties.String(Names.AppName, value);
        return this;
    }

    [Bindable(true)]
    [PathEditor]
    public string TargetCompanyPath() => Properties.String(Names.TargetCompanyPath);
    public TransportCondition TargetCompanyPath(string value)
    {
        Properties.String(Names.TargetCompanyPath, value);
        return this;
    }

    private static class Names
    {
        /// <summary>
        /// The constant called Entity holds "Transport", the type name the default constructor
        /// passes to the base.
        /// </summary>
        public const string Entity = "Transport";
        public const string Type = "Type";
        public const string AppName = "AppName";
        public const string TargetCompanyPath = "TargetCompanyPath";
    }
}
