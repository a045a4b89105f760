/*
 * Maps one date-time attribute onto the target entity, taking its value either from a variable
 * resolved by FromPath or from a source attribute via mapFromPath. In both paths the mapping's
 * IsInitialValue flag decides whether the value is written through SetInitialExplicit or set
 * directly on the target. The first mapFromPath callback writes a null DateTime? to the target
 * attribute.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.threading;
using System;

namespace alnevan.galnelio.hub.mapping
{
    public class DateTimeHandler : MappingHandler
    {
        #region Properties

        #endregion
        #region Constructor/Destructor
        public DateTimeHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null) : base(next, mapping, fromAttribute, toAttribute, mappingContext)
        {

        }
        /// <summary>
        /// Writes into mappingContext.To; FromType picks the variable branch, and any other source
        /// type needs a source attribute.
        /// </summary>
        protected override void onMap(IRuntimeMappingContext mappingContext)
        {
            if (FromType == MappingFromType.Variable)
            {
                DateTime? value;
                // The variable is looked up in the VariableContext of the current thread, so it
                // has to be set on this thread before mapping runs; whatever the call leaves in
                // the out parameter is what gets written below.
                ThreadContext<VariableContext>.Current.TryResolveToDateTime(this.FromPath, out value);
                if (_mapping.IsInitialValue())
                {
                    mappingContext.To.SetInitialExplicit(i => i.DateTime(To.Name, value));
                }
                else
                {
                    mappingContext.To.DateTime(To.Name, value);
                }
            }
            else
            {
                // With no source attribute nothing is written and the target attribute keeps its
                // current value.
                if (From != null)
                {
                    // mapFromPath gets two callbacks: the first sets the target to null on
                    // mappingContext.To, and the second receives a source attribute name plus
                    // source and target entities and copies the DateTime across.
                    mapFromPath(mappingContext, () =>
                    {
                        if (_mapping.IsInitialValue())
                        {
                            mappingContext.To.SetInitialExplicit(i => i.DateTime(To.Name, default(DateTime?)));
                        }
                        else
                        {
                            mappingContext.To.DateTime(To.Name, default(DateTime?));
                        }
                    }, (name, fromEntity, toEntity) =>
                    {
                        if (_mapping.IsInitialValue())
                        {
                            toEntity.SetInitialExplicit(i => i.DateTime(To.Name, fromEntity.DateTime(name)));
                        }
                        else
                        {
                            toEntity.DateTime(To.Name, fromEntity.DateTime(name));
                        }
                    });
                }
            }
        }
        #endregion
    }
}
