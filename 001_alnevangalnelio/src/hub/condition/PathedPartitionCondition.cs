/*
 * Condition relating a stored path to a partition position, with the relation held in Is. The
 * three IsType properties split that relation into separate flags: negated, an above form, and one
 * that includes the path itself. Code that evaluates the condition can therefore branch on flags
 * instead of on each enum member.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.condition;

[Bindable(true)]
public class PathedPartitionCondition : Condition
{
    public PathedPartitionCondition() : base(Names.PathedPartition) { }
    public PathedPartitionCondition(PropertyCollection properties) : base(properties) { }

    [Bindable(true)]
    [PathEditor]
    public string Path() => Properties.String("Path");
    public PathedPartitionCondition Path(string path)
    {
        Properties.String("Path", path);
        return this;
    }

    [Bindable(true)]
    public PathedPartitionConditionType Is() => Properties.EnumOrDefault<PathedPartitionConditionType>(Names.Is, PathedPartitionConditionType.AtOrBelow);
    public PathedPartitionCondition Is(PathedPartitionConditionType conditionType)
    {
        Properties.Enum<PathedPartitionConditionType>(Names.Is, conditionType);
        return this;
    }

    public bool IsTypeNot
    {
        get
        {
            var result = Is();
            // True only for the Not forms; NotBelow gives true, Below gives false.
            return result == PathedPartitionConditionType.NotAtOrAbove || result == PathedPartitionConditionType.NotAbove || result == PathedPartitionConditionType.NotAtOrBelow || result == PathedPartitionConditionType.NotBelow;
        }
    }

    public bool IsTypeAbove
    {
        get
        {
            var result = Is();
            // True for the above forms whether negated or not; NotAbove gives true, AtOrBelow
            // gives false.
            return result == PathedPartitionConditionType.AtOrAbove || result == PathedPartitionConditionType.Above || result == PathedPartitionConditionType.NotAtOrAbove || result == PathedPartitionConditionType.NotAbove;
        }
    }

    public bool IsTypeAt
    {
        get
        {
            // True for the AtOr forms, which include the path itself; plain Above or Below gives
            // false.
            var result = Is();
            return result == PathedPartitionConditionType.AtOrAbove || result == PathedPartitionConditionType.AtOrBelow || result == PathedPartitionConditionType.NotAtOrAbove || result == PathedPartitionConditionType.NotAtOrBelow;
        }
    }

    public static class Names
    {
        public const string PathedPartition = "PathedPartition";
        public const string Is = "Is";
    }
}
