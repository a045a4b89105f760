/*
 * Maps one boolean target attribute from either a thread-scoped variable or a source attribute
 * path. A variable source is resolved through the current thread's VariableContext and written
 * straight to the target. A path source goes to the inherited mapFromPath with two callbacks: one
 * writes null to the target, and the other converts each source value to a boolean according to
 * the source attribute's declared data type. For an initial-value mapping, the path branch writes
 * through SetInitialExplicit instead of a plain set.
 */
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.entity;
using alnevan.galnelio.threading;
using System;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.mapping
{
    public class BooleanHandler : MappingHandler
    {
        public BooleanHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null)
            : base(next, mapping, fromAttribute, toAttribute, mappingContext)
        {
        }

        protected override void onMap(IRuntimeMappingContext mappingContext)
        {
            if (FromType == MappingFromType.Variable)
            {
                // This branch has no initial-value check, so the resolved value is always written
                // with a plain set.
                bool? v = ThreadContext<VariableContext>.Current.ResolveToBoolean(FromPath);
                mappingContext.To.Boolean(To.Name, v);
                return;
            }

            // With neither a variable source nor a From attribute, the target is left untouched.
            if (From != null)
            {
                mapFromPath(mappingContext, () =>
                {

                    if (_mapping.IsInitialValue())
                    {
                        mappingContext.To.SetInitialExplicit(i => i.Boolean(To.Name, null));
                        return;
                    }
                    mappingContext.To.Boolean(To.Name, (bool?)null);

                }, (name, fromEntity, toEntity) =>
                {
                    // The setter reads through the captured name and fromEntity. Integers convert
                    // as nonzero means true, so 0 (also the default when missing) gives false and
                    // 5 gives true. Text goes through Convert.ToBoolean(string), which gives false
                    // for null, accepts "True" or "False" in any letter case and throws
                    // FormatException for anything else, such as "yes" or "1".
                    EntityDataExtensions.BooleanSetter setter = (fromName, fromEntityData) =>
                    {
                        switch (From.DataType)
                        {
                            case EntityAttributeDataType.Boolean:
                                return fromEntity.Boolean(name);
                            case EntityAttributeDataType.Integer:
                                return Convert.ToBoolean(fromEntity.IntegerOrDefault(name, 0L));
                            case EntityAttributeDataType.Text:
                            case EntityAttributeDataType.Default:
                            default:
                                return Convert.ToBoolean(fromEntity.String(name));
                        }
                    };

                    // The conversion is passed to the setter unevaluated in both branches, so it
                    // runs inside the target's own Boolean call.
                    if (_mapping.IsInitialValue())
                    {
                        toEntity.SetInitialExplicit(i => i.Boolean(To.Name, setter));
                        return;
                    }
                    toEntity.Boolean(To.Name, setter);
                });
            }
        }

    }
}
