/*
 * TimeHandler maps nullable DateTime values into the target attribute. A variable source is
 * resolved through the thread's VariableContext. A path source goes through mapFromPath with only
 * two callbacks: one that writes null when nothing is found and one for a single source entity. As
 * in the other handlers, initial-value mappings write through SetInitialExplicit instead of
 * setting the time directly.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;

namespace alnevan.galnelio.hub.mapping
{
    public class TimeHandler : MappingHandler
    {
        public TimeHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null) : base(next, mapping, fromAttribute, toAttribute, mappingContext)
        {
        }

        protected override void onMap(IRuntimeMappingContext mappingContext)
        {
            if (FromType == MappingFromType.Variable)
            {
                // The value written is whatever the out parameter holds after this call; the
                // method's boolean result is not read.
                threading.ThreadContext<condition.VariableContext>.Current.TryResolveToDateTime(this.FromPath, out DateTime? time);

                if (_mapping.IsInitialValue())
                {
                    mappingContext.To.SetInitialExplicit(i => i.Time(To.Name, time));
                }
                else
                {
                    mappingContext.To.Time(this.To.Name, time);
                }
            }
            else if (this.From != null)
            {
                this.mapFromPath(mappingContext, emptyHandler: () =>
                {
                    if (_mapping.IsInitialValue())
                    {
                        mappingContext.To.SetInitialExplicit(i => i.Time(To.Name, null));
                    }
                    else
                    {
                        mappingContext.To.Time(this.To.Name, null);
                    }
                }, singleHandler: (name, fromEntity, toEntity) =>
                    {
                        if (_mapping.IsInitialValue())
                        {
                            toEntity.SetInitialExplicit(i => i.Time(To.Name, fromEntity.Time(name)));
                        }
                        else
                        {
                            toEntity.Time(this.To.Name, fromEntity.Time(name));
                        }
                    });
            }
        }

    }
}
