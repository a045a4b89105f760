/*
 * Maps a Guid into the target attribute To.Name. A variable source is resolved through the
 * thread's VariableContext. Otherwise mapFromPath takes two callbacks: the first writes null, and
 * the second copies the Guid named by the resolved source attribute. Whenever the mapping is an
 * initial value, each write goes through SetInitialExplicit rather than setting the attribute
 * directly.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.mapping
{
  public class GuidHandler : MappingHandler {
    public GuidHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null) : base(next, mapping, fromAttribute, toAttribute, mappingContext) { }

    protected override void onMap(IRuntimeMappingContext mappingContext) {
      if (FromType == MappingFromType.Variable) {
        var guidResult = ThreadContext<VariableContext>.Current.ResolveToGuid(FromPath);

        if (_mapping.IsInitialValue()) {
          mappingContext.To.SetInitialExplicit((EntityData i) => {
            i.Guid(To.Name, guidResult);
          });
        } else {
          mappingContext.To.Guid(To.Name, guidResult);
        }

        // Returning here keeps the From-based mapping below from also running for a variable
        // source.
        return;
      }

      if (From != null) {
        mapFromPath(mappingContext, () => {
          if (_mapping.IsInitialValue()) {
            mappingContext.To.SetInitialExplicit((EntityData i) => {
              i.Guid(To.Name, null);
            });
          }
          else {
            mappingContext.To.Guid(To.Name, null);
          }
        }, (name, fromEntity, toEntity) => {
          if (_mapping.IsInitialValue()) {
            toEntity.SetInitialExplicit((EntityData i) => {
              i.Guid(To.Name, fromEntity.Guid(name));
            });
            return;
          }

          toEntity.Guid(To.Name, fromEntity.Guid(name));
        });
      }
    }
  }
}
