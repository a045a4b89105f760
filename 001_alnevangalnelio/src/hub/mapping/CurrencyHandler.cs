/*
 * Maps a currency (decimal) target attribute from either a thread-scoped variable or a source
 * attribute path. A variable source is resolved to a nullable decimal through the current thread's
 * VariableContext. A path source goes through the inherited mapFromPath with one callback that
 * writes null and another that copies each source currency value across. Every write is wrapped in
 * SetInitialExplicit for an initial-value mapping and is a plain set otherwise.
 */
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.entity;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.mapping
{
    public class CurrencyHandler : MappingHandler
    {
        public CurrencyHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null)
            : base(next, mapping, fromAttribute, toAttribute, mappingContext)
        {
        }

        protected override void onMap(IRuntimeMappingContext mappingContext)
        {
            if (FromType == MappingFromType.Variable)
            {
                // The resolved value is written as it is, null included.
                decimal? d = ThreadContext<VariableContext>.Current.ResolveToDecimal(FromPath);

                if (_mapping.IsInitialValue())
                {
                    mappingContext.To.SetInitialExplicit(i => i.Currency(To.Name, d));
                    return;
                }

                mappingContext.To.Currency(To.Name, d);
                return;
            }

            // With neither a variable source nor a From attribute, the target is not written.
            if (From != null)
            {
                mapFromPath(mappingContext, () =>
                {

                    if (_mapping.IsInitialValue())
                    {
                        mappingContext.To.SetInitialExplicit(i => i.Currency(To.Name, null));
                        return;
                    }

                    mappingContext.To.Currency(To.Name, (decimal?)null);

                }, (name, fromEntity, toEntity) =>
                {
                    // There is no data-type switch here, unlike BooleanHandler: the source is
                    // always read with Currency and copied unconverted.
                    if (_mapping.IsInitialValue())
                    {
                        toEntity.SetInitialExplicit(i => i.Currency(To.Name, fromEntity.Currency(name)));
                        return;
                    }
                    toEntity.Currency(To.Name, fromEntity.Currency(name));
                });
            }
        }

    }
}
