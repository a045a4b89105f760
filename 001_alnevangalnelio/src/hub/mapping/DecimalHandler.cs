/*
 * Maps one decimal attribute onto the target entity, from either a thread-scoped variable or a
 * source attribute. Variables resolve straight to a non-nullable decimal through the current
 * thread's VariableContext. For a source attribute, mapFromPath receives a null-writing callback
 * and a copying callback. The copying callback hands the target a value function that converts
 * according to the source's declared data type. IsInitialValue chooses between writing through
 * SetInitialExplicit and setting the attribute directly.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.threading;
using System;
using System.Globalization;

namespace alnevan.galnelio.hub.mapping
{
    public class DecimalHandler : MappingHandler
    {
        #region Properties

        #endregion
        #region Constructor/Destructor
        public DecimalHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null) : base(next, mapping, fromAttribute, toAttribute, mappingContext)
        {

        }
        protected override void onMap(IRuntimeMappingContext mappingContext)
        {
            if (FromType == MappingFromType.Variable)
            {
                // ResolveToDecimal returns a plain decimal, so this branch always writes a number
                // and never null.
                decimal value = ThreadContext<VariableContext>.Current.ResolveToDecimal(FromPath);
                if (_mapping.IsInitialValue())
                {
                    mappingContext.To.SetInitialExplicit(i => i.Decimal(To.Name, value));
                }
                else
                {
                    mappingContext.To.Decimal(To.Name, value);
                }
            }
            else
            {
                // No source attribute means no write at all.
                if (From != null)
                {
                    mapFromPath(mappingContext, () =>
                    {
                        if (_mapping.IsInitialValue())
                        {
                            mappingContext.To.SetInitialExplicit(i => i.Decimal(To.Name, default(decimal?)));
                        }
                        else
                        {
                            mappingContext.To.Decimal(To.Name, default(decimal?));
                        }
                    }, (name, fromEntity, toEntity) =>
                    {
                        if (_mapping.IsInitialValue())
                        {
                            // The setter is given a function rather than a value. Its own
                            // parameters go unused, and it reads the captured name and fromEntity,
                            // so the conversion happens inside that function.
                            toEntity.SetInitialExplicit(i => i.Decimal(To.Name, (fromName, fromEntityData) =>
                            {
                                // The switch uses the source attribute's declared type, not the
                                // target's. For example, a Number 2.50 is copied as is and an
                                // Integer 42 becomes 42m.
                                switch (From.DataType)
                                {
                                    case EntityAttributeDataType.Number:
                                        return fromEntity.Decimal(name);
                                    case EntityAttributeDataType.Integer:
                                        // IntegerOrDefault substitutes 0, so a missing integer
                                        // maps to 0m rather than null.
                                        return Convert.ToDecimal(fromEntity.IntegerOrDefault(name, 0));
                                    case EntityAttributeDataType.Text:
                                    // Text is parsed with the invariant culture; Convert.ToDecimal
                                    // throws FormatException on non-numeric text.
                                        return Convert.ToDecimal(fromEntity.String(name), CultureInfo.InvariantCulture);
                                    // Any unlisted type (Currency, Percentage) reads back the text
                                    // String() wrote in the current culture.
                                    default:
                                        return Convert.ToDecimal(fromEntity.String(name));
                                }
                            }));
                        }
                        else
                        {
                            // This switch repeats the initial-value branch, so a change to one
                            // should be mirrored in the other to keep both branches converting
                            // alike.
                            toEntity.Decimal(To.Name, (fromName, fromEntityData) =>
                            {
                                switch (From.DataType)
                                {
                                    case EntityAttributeDataType.Number:
                                        return fromEntity.Decimal(name);
                                    case EntityAttributeDataType.Integer:
                                        return Convert.ToDecimal(fromEntity.IntegerOrDefault(name, 0));
                                    case EntityAttributeDataType.Text:
                                        // Example: the text "3.5" gives 3.5m whatever the machine
                                        // culture is.
                                        return Convert.ToDecimal(fromEntity.String(name), CultureInfo.InvariantCulture);
                                    default:
                                        return Convert.ToDecimal(fromEntity.String(name));
                                }
                            });
                        }
                    });
                }
            }
        }
        #endregion
    }
}
