/*
 * Defines a bindable field that records which AutoNumberType it uses, defaulting to Auto when no
 * value has been stored.
 */
namespace alnevan.galnelio.hub.definition.visual;

using System.ComponentModel;
using alnevan.galnelio.autonumber;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

[Bindable(true)]
public class AutoNumber : Field<AutoNumber>
{
    public override string Type => Names.AutoNumber;

    [Bindable(true)]
    public AutoNumberType AutoNumberType()
    {
        // The enum is fully qualified because, inside this class, the simple name AutoNumberType
        // resolves to the method of that name rather than to the type.
        return Properties.EnumOrDefault(Names.AutoNumberType, alnevan.galnelio.autonumber.AutoNumberType.Auto);
    }

    public AutoNumber AutoNumberType(AutoNumberType autoNumberType)
    {
        Properties.Enum(Names.AutoNumberType, autoNumberType);

        return this;
    }

    public AutoNumber() : base(Names.AutoNumber)
    {
    }

    public AutoNumber(PropertyCollection properties) : base(properties)
    {
    }

    /// <summary>
    /// Overrides Datatize only to call the base, so it behaves exactly like Field here.
    /// </summary>
    public override void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef)
    {
        base.Datatize(entityDef, entityDefAttribute, entityDefAttributeEntityDef);
    }

    private static class Names
    {
        public const string AutoNumber = nameof(AutoNumber);
        public const string AutoNumberType = nameof(AutoNumberType);
    }
}
