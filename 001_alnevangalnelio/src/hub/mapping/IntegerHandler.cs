/*
 * Maps an integer into the target attribute To.Name. A variable source is resolved through the
 * thread's VariableContext. Otherwise mapFromPath takes a callback that writes null and one that
 * converts the source attribute. Initial-value mappings route every write through
 * SetInitialExplicit.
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

  public class IntegerHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null) : MappingHandler(next, mapping, fromAttribute, toAttribute, mappingContext) {
    protected override void onMap(IRuntimeMappingContext mappingContext) {
      if (FromType == MappingFromType.Variable) {
        var integer = ThreadContext<VariableContext>.Current.ResolveToInteger(FromPath);

        if (_mapping.IsInitialValue()) {
          mappingContext.To.SetInitialExplicit((EntityData i) => {
            i.Integer(To.Name, integer);
          });
        } else {
          mappingContext.To.Integer(To.Name, integer);
        }

        return;
      }

      if (From != null) {
        mapFromPath(mappingContext, () => {
          if (_mapping.IsInitialValue()) {
            mappingContext.To.SetInitialExplicit((EntityData i) => {
              i.Integer(To.Name, null);
            });
          }
          else {
            mappingContext.To.Integer(To.Name, null);
          }
        }, (name, fromEntity, toEntity) => {
          if (_mapping.IsInitialValue()) {
            toEntity.SetInitialExplicit((EntityData i) => {
              // The conversion follows the source's DataType. Integer reads with a default of 0.
              // Number converts the decimal, and Convert.ToInt64 rounds to nearest with ties to
              // even, so 2.5 gives 2 and 3.5 gives 4. Text and any other type parse the string
              // with Convert.ToInt64, which gives 0 for a null string and throws on non-numeric
              // text.
              i.Integer(To.Name, (fromName, fromEntityData) => {
                switch (From.DataType)
                {
                  case EntityAttributeDataType.Integer:
                    return fromEntity.IntegerOrDefault(name, 0);
                  case EntityAttributeDataType.Number:
                    return Convert.ToInt64(fromEntity.DecimalOrDefault(name, 0));
                  case EntityAttributeDataType.Text:
                  default:
                    return Convert.ToInt64(fromEntity.String(name));
                }
              });
            });
            return;
          }

          // This is the same conversion as above, written straight to the target when the mapping
          // is not an initial value.
          toEntity.Integer(To.Name, (fromName, fromEntityData) => {
            switch (From.DataType)
            {
              case EntityAttributeDataType.Integer:
                return fromEntity.IntegerOrDefault(name, 0);
              case EntityAttributeDataType.Number:
                return Convert.ToInt64(fromEntity.DecimalOrDefault(name, 0));
              case EntityAttributeDataType.Text:
              default:
                return Convert.ToInt64(fromEntity.String(name));
            }
          });
        });
      }
    }

    /// <summary>
    /// Reads the attribute, using 0 when it is absent. If the mapping defines an Increment
    /// expression, it evaluates that against the source entity and adds the result only when it
    /// parses as a long. For example, 5 with an increment evaluating to "3" gives 8, while "abc"
    /// leaves 5.
    /// </summary>
    private long? getInteger(IRuntimeMappingContext mappingContext, EntityData fromEntity, string attributeName) {
      var value = fromEntity.IntegerOrDefault(attributeName, 0);
      long increment;

      if (!String.IsNullOrEmpty(_mapping.Integer()?.Increment())) {
        var incrementStr = alnevan.galnelio.hub.expression.ExpressionParser.Parse(_mapping.Integer().Increment()).EvaluateToString(mappingContext, fromEntity);
        if (long.TryParse(incrementStr, out increment)) {          
          value += increment;
        }
      }

      return value;
    }
  }
}
