/*
 * StringHandler maps string values into the target attribute. The constructor caches the mapping's
 * ToText settings. When the source is a variable, onMap resolves it through the thread's
 * VariableContext. When the source is a path, onMap passes three callbacks to mapFromPath: one
 * that writes null when nothing is found, one for a single source entity (map) and one for several
 * (mapMultiple). Initial-value mappings write through SetInitialExplicit instead of setting the
 * attribute directly. When ToText settings exist, the value is produced by the context's
 * ToTextMapperMap.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.mapping
{
    public class StringHandler : MappingHandler
    {
        private MappingType _mappingType;
        private MappingToText _toText;
        public StringHandler(IMappingHandler next, Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null) : base(next, mapping, fromAttribute, toAttribute, mappingContext)
        {
            this._toText = mapping.ToText();
            this._mappingType = _toText == null ? MappingType.Default : _toText.Type();
        }

        protected override void onMap(IRuntimeMappingContext mappingContext)
        {
            if (FromType == MappingFromType.Variable)
            {
                // This relies on a VariableContext being current on this thread; FromPath is used
                // as the variable's name.
                string value = threading.ThreadContext<condition.VariableContext>.Current.ResolveToString(this.FromPath);

                // Initial-value mappings route every write through SetInitialExplicit, and the
                // same branch is repeated in each write path below.
                if (_mapping.IsInitialValue())
                {
                    mappingContext.To.SetInitialExplicit(i => i.String(this.To.Name, value));
                }
                else
                {
                    mappingContext.To.String(this.To.Name, value);
                }
            }
            else if (this.From != null)
            {
                this.mapFromPath(mappingContext, emptyHandler: () =>
                {
                    // With no source data, the target attribute is cleared by writing null.
                    if (_mapping.IsInitialValue())
                    {
                        mappingContext.To.SetInitialExplicit(i => i.String(this.To.Name, null));
                    }
                    else
                    {
                        mappingContext.To.String(this.To.Name, null);
                    }
                }, singleHandler: (fromPath, fromentity, toentity) =>
                {
                    // The target is the toentity that mapFromPath supplies. The attribute name
                    // always comes from this.To.Name.
                    this.map(mappingContext, toentity, this.To.Name, fromentity, fromPath);
                }, multipleHandler: (fromPath, fromEntities, toEntity) =>
                {
                    this.mapMultiple(mappingContext, toEntity, this.To.Name, fromEntities, fromPath);
                });
            }
        }

        protected void map(IRuntimeMappingContext mappingContext, EntityData toEntity, string toPath, EntityData fromEntity, string fromPath)
        {
            if (_toText == null)
            {
                string value = null;
                if (From.DataType == EntityAttributeDataType.RichText && To.DataType != EntityAttributeDataType.RichText)
                {
                    value = fromEntity.String(fromPath);
                }
                else
                {
                    value = fromEntity.String(fromPath);
                }

                if (_mapping.IsInitialValue())
                {
                    toEntity.SetInitialExplicit(i => i.String(this.To.Name, value));
                }
                else
                {
                    toEntity.String(this.To.Name, value);
                }
            }
            else
            {
                // The hub path's app name is handed to the text mapper together with the ToText
                // settings.
                string appName = mappingContext.HubPathInfo.AppName();
                mappingContext.ToTextMapperMap(toEntity, this.To.Name, fromEntity, fromPath, _toText, appName);
            }
        }

        protected void mapMultiple(IRuntimeMappingContext mappingContext, EntityData toEntity, string toPath, IEnumerable<EntityData> fromEntities, string fromPath)
        {
            if (_toText == null)
            {
                if (_mapping.IsInitialValue())
                {
                    // Values are joined with ", ", and string.Join treats null values as empty.
                    // For example, "A", null and "C" become "A, , C", and no source entities give
                    // "".
                    toEntity.SetInitialExplicit(i => i.String(To.Name, string.Join(", ", fromEntities.Select(o => o.String(fromPath)))));
                }
                else
                {
                    toEntity.String(To.Name, string.Join(", ", fromEntities.Select(o => o.String(fromPath))));
                }
            }
            else
            {
                string appName = mappingContext.HubPathInfo.AppName();
                // ToTextMapperMap is called once per source entity, in enumeration order, always
                // against the same target attribute.
                foreach (var fromEntity in fromEntities)
                {
                    mappingContext.ToTextMapperMap(toEntity, this.To.Name, fromEntity, fromPath, _toText, appName);
                }
            }
        }

    }
}
