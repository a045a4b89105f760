/*
 * Maps a date target attribute from either a thread-scoped variable or a source attribute path. A
 * variable is resolved with TryResolveToDateTime on the current thread's VariableContext. A path
 * source goes through the inherited mapFromPath with one callback that writes null and another
 * that copies each source date. For an initial-value mapping every write goes through
 * SetInitialExplicit, otherwise it is a plain set.
 */
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.entity;
using alnevan.galnelio.threading;
using System;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.mapping
{
    public class DateHandler : MappingHandler
    {

        public DateHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null)
            : base(next, mapping, fromAttribute, toAttribute, mappingContext)
        {
        }


        protected override void onMap(IRuntimeMappingContext mappingContext)
        {
            if (FromType == MappingFromType.Variable)
            {

                // The boolean returned by the Try call is not checked, so the target receives
                // whatever value dt was given by the out parameter.
                ThreadContext<VariableContext>.Current.TryResolveToDateTime(FromPath, out DateTime? dt);

                if (_mapping.IsInitialValue())
                {
                    mappingContext.To.SetInitialExplicit(i => i.Date(To.Name, dt));
                    return;
                }

                mappingContext.To.Date(To.Name, dt);
                return;
            }

            // With neither a variable source nor a From attribute, the target is not written.
            if (From != null)
            {
                mapFromPath(mappingContext, () =>
                {

                    if (_mapping.IsInitialValue())
                    {
                        mappingContext.To.SetInitialExplicit(i => i.Date(To.Name, null));
                        return;
                    }

                    mappingContext.To.Date(To.Name, (DateTime?)null);

                }, (name, fromEntity, toEntity) =>
                {
                    // The source is always read with Date and copied as it is, without conversion
                    // by data type.
                    if (_mapping.IsInitialValue())
                    {
                        toEntity.SetInitialExplicit(i => i.Date(To.Name, fromEntity.Date(name)));
                        return;
                    }
                    toEntity.Date(To.Name, fromEntity.Date(name));
                });
            }
        }

    }
}
