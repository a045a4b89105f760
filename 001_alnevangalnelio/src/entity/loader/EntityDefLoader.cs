/*
 * Maps an entity definition to and from its XML form. createFromXml lets the base loader read the
 * common fields, then reads scalar settings, nested lists (attributes, parent definitions,
 * permissions, hooks, tokens, invalidations) and optional "EntityDef.X" property sections onto the
 * EntityDef it is given. createXml mirrors this, writing each populated part back as child
 * elements. Nested parts are handed to helper loaders held in static fields, so all instances
 * share them. EntityDefTokenLoader, used for the "EntityDefTokens" list, maps four string fields
 * of each token.
 */
using alnevan.galnelio.app.loader;
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.entity.aspect;
using alnevan.galnelio.entity.cache;
using alnevan.galnelio.entity.copy;
using alnevan.galnelio.entity.cost;
using alnevan.galnelio.hook.loader;
using alnevan.galnelio.hub.behavior;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.EmailIn;
using alnevan.galnelio.hub.definition.UnrestrictedAttributes;
using alnevan.galnelio.hub.entityevents;
using alnevan.galnelio.hub.expression;
using alnevan.galnelio.hub.mapping;
using alnevan.galnelio.loader;
using alnevan.galnelio.option;
using alnevan.galnelio.permission;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.entity.loader
{
    /// <summary>
    /// The two base constructor arguments are the element names for a single definition and for a
    /// list of them; everything specific to an entity definition is layered on top in the two
    /// overrides.
    /// </summary>
    public class EntityDefLoader : AppResourceLoaderBase<EntityDef>
    {
        /// <summary>
        /// Helper loaders are static and built once in the static constructor, so every
        /// EntityDefLoader instance delegates to the same objects.
        /// </summary>
        private static PlatformHookLoader _platformHookLoader;
        private static ScriptSettingsLoader _scriptSettingsLoader;
        private static EntityDefAttributeListLoader _entityDefAttributeListLoader;
        private static PermissionLoader _permissionLoader;
        private static AppLoader _appLoader;
        private static EntityDefTokenLoader _tokenLoader;

        /// <summary>
        /// Runs once per process before first use of the type, so the helpers exist before any
        /// createFromXml or createXml call reaches them.
        /// </summary>
        static EntityDefLoader()
        {
            _platformHookLoader = new PlatformHookLoader();
            _scriptSettingsLoader = new ScriptSettingsLoader();
            _entityDefAttributeListLoader = new EntityDefAttributeListLoader();
            _permissionLoader = new PermissionLoader();
            _appLoader = new AppLoader();
            _tokenLoader = new EntityDefTokenLoader();
        }

        /// <summary>
        /// Adds nothing to the base setup; all per-definition work happens in the overrides.
        /// </summary>
        public EntityDefLoader() : base("EntityDef", "EntityDefs")
        {
        }

        /// <summary>
        /// Fills an EntityDef the caller already created. A child element that is absent leaves the
        /// matching property as it was, while list-style sections append to collections the
        /// definition already holds.
        /// </summary>
        protected override void createFromXml(XElement entityDefXml, EntityDef entityDef)
        {
            // The base reads the common resource fields first, so the entity-specific reads below
            // layer on top of them.
            base.createFromXml(entityDefXml, entityDef);

            // Each tri-state flag falls back to BooleanType.Default when absent, so a definition
            // with no IsAttachable entry reads as Default rather than false.
            entityDef.IsAttachable = entityDefXml.GetEnum<BooleanType>("IsAttachable", BooleanType.Default);
            entityDef.IsBrowsable = entityDefXml.GetEnum<BooleanType>("IsBrowsable", BooleanType.Default);
            entityDef.IsConfigurable = entityDefXml.GetEnum<BooleanType>("IsConfigurable", BooleanType.Default);
            // Text values go through GetInternedString, so repeated labels and names across many
            // definitions can share one string instance.
            entityDef.Description = entityDefXml.GetInternedString("Description");
            entityDef.Label = entityDefXml.GetInternedString("Label");
            entityDef.LabelPlural = entityDefXml.GetInternedString("LabelPlural");
            entityDef.LabelAbbv = entityDefXml.GetInternedString("LabelAbbv");
            entityDef.LabelAbbvPlural = entityDefXml.GetInternedString("LabelAbbvPlural");
            // StorageType is the only enum here with a non-Default fallback: a missing value
            // becomes EntityStorageType.Entity, the same default createXml passes when writing it.
            entityDef.StorageType = entityDefXml.GetEnum<EntityStorageType>("StorageType", EntityStorageType.Entity);
            // Unlike the flags above, EntityType has no fallback value and is parsed straight from
            // the text through EnumHelper.
            entityDef.EntityType = EnumHelper<EntityType>.Parse(entityDefXml.GetInternedString("EntityType"));
            entityDef.IsSearchable = entityDefXml.GetEnum<BooleanType>("IsSearchable", BooleanType.Default);
            entityDef.IsReportable = entityDefXml.GetEnum<BooleanType>("IsReportable", BooleanType.Default);
            entityDef.IsSparse = entityDefXml.GetEnum<BooleanType>("IsSparse", BooleanType.Default);
            entityDef.IsMultiOwner = entityDefXml.GetEnum<BooleanType>("IsMultiOwner", BooleanType.Default);
            entityDef.DefaultEntityActionList = entityDefXml.GetInternedString("DefaultEntityActionList");
            entityDef.DefaultReport = entityDefXml.GetInternedString("DefaultReport");
            entityDef.OwnerDeleteDeactivatesLinks = entityDefXml.GetEnum<BooleanType>("OwnerDeleteDeactivatesLinks", BooleanType.Default);
            entityDef.DeleteDeactivatesLinks = entityDefXml.GetEnum<BooleanType>("DeleteDeactivatesLinks", BooleanType.Default);
            entityDef.OwnerDeleteDeactivatesOwnerChildren = entityDefXml.GetEnum<BooleanType>("OwnerDeleteDeactivatesOwnerChildren", BooleanType.Default);
            entityDef.AppName = entityDefXml.GetInternedString("AppName");
            entityDef.AppLabel = entityDefXml.GetInternedString("AppLabel");
            entityDef.DocumentLabel = entityDefXml.GetInternedString("DocumentLabel");
            entityDef.AutomationLabel = entityDefXml.GetInternedString("AutomationLabel");
            // GetBool is called without a default here, unlike the nested reads further down that
            // pass false explicitly.
            entityDef.IsDynamicEntityDef = entityDefXml.GetBool("IsDynamicEntityDef");

            // Attribute parsing is handed off whole to the attribute-list loader; without an
            // "Attributes" element the property keeps whatever value it already had.
            XElement attributeListXml = entityDefXml.Element("Attributes");
            if (attributeListXml != null)
            {
                entityDef.Attributes = _entityDefAttributeListLoader.CreateFromXml(attributeListXml);
            }

            // List form of parent definitions: each child "EntityDef" names its parent through
            // "Ref" and may set SuppressInheritedSearches, which is false when missing.
            XElement parentEntityDefsXml = entityDefXml.Element("ParentEntityDefs");
            if (parentEntityDefsXml != null)
            {
                foreach (XElement parentDefXml in parentEntityDefsXml.Elements("EntityDef"))
                {
                    // Entries are appended in document order, so the order of parents in the XML
                    // is kept.
                    entityDef.ParentEntityDefs.Add(new ParentEntityDef
                    {
                        Name = parentDefXml.GetInternedString("Ref"),
                        SuppressInheritedSearches = parentDefXml.GetBool("SuppressInheritedSearches", false)
                    });
                }
            }

            // Shorthand form: the single "ParentEntityDef" value is used only when no parent was
            // added so far. With two list entries the shorthand is ignored. With an empty
            // "ParentEntityDefs" element and ParentEntityDef set, one parent is added with
            // SuppressInheritedSearches left at its default.
            if (entityDef.ParentEntityDefs.Count == 0)
            {
                string parentEntityDefName = entityDefXml.GetInternedString("ParentEntityDef");
                if (!string.IsNullOrEmpty(parentEntityDefName))
                {
                    // An empty or missing shorthand name adds nothing, leaving the definition with
                    // no parents.
                    entityDef.ParentEntityDefs.Add(new ParentEntityDef { Name = parentEntityDefName });
                }
            }

            // Each "Permission" child is parsed by the shared permission loader and appended in
            // order.
            XElement permissionsXml = entityDefXml.Element("Permissions");
            if (permissionsXml != null)
            {
                foreach (XElement permissionXml in permissionsXml.Elements("Permission"))
                {
                    Permission permission = _permissionLoader.CreateFromXml(permissionXml);

                    // If the permission loader gives no name, the element's text content becomes
                    // the name, so a permission written as plain text inside its element still
                    // gets one.
                    if (string.IsNullOrEmpty(permission.Name))
                    {
                        permission.Name = permissionXml.Value;
                    }

                    entityDef.Permissions.Add(permission);
                }
            }

            // Assigned on every call, with no check that "PlatformScript" exists; the script
            // settings loader decides what an absent entry yields.
            entityDef.PlatformScript = _scriptSettingsLoader.CreateFromParentXml(entityDefXml, "PlatformScript");

            // Hooks and tokens are added with AddRange onto the definition's existing collections,
            // so loading appends to anything already present instead of replacing it.
            XElement platformHooksXml = entityDefXml.Element("PlatformHooks");
            if (platformHooksXml != null)
            {
                entityDef.PlatformHooks.AddRange(_platformHookLoader.CreateListFromXml(platformHooksXml));
            }

            XElement entityDefTokensXml = entityDefXml.Element("EntityDefTokens");
            if (entityDefTokensXml != null)
            {
                entityDef.EntityDefTokens.AddRange(_tokenLoader.CreateListFromXml(entityDefTokensXml));
            }

            // Each "Invalidation" names its attribute through "AttributeName" and may set
            // Suppress, which defaults to false.
            XElement invalidationsXml = entityDefXml.Element("Invalidations");
            if (invalidationsXml != null)
            {
                foreach (XElement invalidationXml in invalidationsXml.Elements("Invalidation"))
                {
                    var invalidation = new EntityDefInvalidation
                    {
                        Name = invalidationXml.GetInternedString("AttributeName"),
                        Suppress = invalidationXml.GetBool("Suppress", false)
                    };

                    entityDef.Invalidations.Add(invalidation);
                }
            }

            // The "EntityDef.X" sections below all follow one pattern: wrap the element in a
            // PropertyCollection and build the section object from it. Options is the only one
            // given an empty prefix; each other section passes its own section name.
            XElement optionsXml = entityDefXml.Element("EntityDef.Options");
            if (optionsXml != null)
            {
                // A new PropertyCollection is built for each section so that no property bag is
                // shared between sections.
                var propertyCollection = new PropertyCollection(optionsXml, "");
                entityDef.Options = new OptionCollection(propertyCollection);
            }

            XElement deleteXml = entityDefXml.Element("EntityDef.Delete");
            if (deleteXml != null)
            {
                // Each present section replaces the whole property object, so any earlier value on
                // the definition is discarded rather than merged.
                var propertyCollection = new PropertyCollection(deleteXml, "Delete");
                entityDef.Delete = new EntityDelete(propertyCollection);
            }

            XElement recycleBinXml = entityDefXml.Element("EntityDef.RecycleBin");
            if (recycleBinXml != null)
            {
                var propertyCollection = new PropertyCollection(recycleBinXml, "RecycleBin");
                entityDef.RecycleBin = new RecycleBin(propertyCollection);
            }

            XElement expressionsXml = entityDefXml.Element("EntityDef.Expressions");
            if (expressionsXml != null)
            {
                var propertyCollection = new PropertyCollection(expressionsXml, "Expressions");
                entityDef.Expressions = new ExpressionCollection(propertyCollection);
            }

            XElement copyXml = entityDefXml.Element("EntityDef.Copy");
            if (copyXml != null)
            {
                var propertyCollection = new PropertyCollection(copyXml, "Copy");
                entityDef.Copy = new Copy(propertyCollection);
            }

            XElement behaviorsXml = entityDefXml.Element("EntityDef.Behaviors");
            if (behaviorsXml != null)
            {
                var propertyCollection = new PropertyCollection(behaviorsXml, "Behaviors");
                entityDef.Behaviors = new Behaviors(propertyCollection);
            }

            XElement emailInXml = entityDefXml.Element("EntityDef.EmailIn");
            if (emailInXml != null)
            {
                var propertyCollection = new PropertyCollection(emailInXml, "EmailIn");
                entityDef.EmailIn = new EmailIn(propertyCollection);
            }

            XElement unrestrictedAttributesXml = entityDefXml.Element("EntityDef.UnrestrictedAttributes");
            if (unrestrictedAttributesXml != null)
            {
                var propertyCollection = new PropertyCollection(unrestrictedAttributesXml, "UnrestrictedAttributes");
                entityDef.UnrestrictedAttributes = new UnrestrictedAttributes(propertyCollection);
            }

            XElement labelingXml = entityDefXml.Element("EntityDef.Labeling");
            if (labelingXml != null)
            {
                var propertyCollection = new PropertyCollection(labelingXml, "Labeling");
                entityDef.Labeling = new EntityDefLabeling(propertyCollection);
            }

            XElement navigateXml = entityDefXml.Element("EntityDef.Navigate");
            if (navigateXml != null)
            {
                var propertyCollection = new PropertyCollection(navigateXml, "Navigate");
                entityDef.Navigate = new EntityDefNavigate(propertyCollection);
            }

            XElement importXml = entityDefXml.Element("EntityDef.Import");
            if (importXml != null)
            {
                var propertyCollection = new PropertyCollection(importXml, "Import");
                entityDef.Import = new EntityDefImport(propertyCollection);
            }

            XElement defaultMappingsXml = entityDefXml.Element("EntityDef.DefaultMappings");
            if (defaultMappingsXml != null)
            {
                var propertyCollection = new PropertyCollection(defaultMappingsXml, "DefaultMappings");
                entityDef.DefaultMappings = new DefaultMappings(propertyCollection);
            }

            XElement deactivatesXml = entityDefXml.Element("EntityDef.Deactivates");
            if (deactivatesXml != null)
            {
                var propertyCollection = new PropertyCollection(deactivatesXml, "Deactivates");
                entityDef.Deactivates = new DeactivateCollection(propertyCollection);
            }

            XElement costXml = entityDefXml.Element("EntityDef.Cost");
            if (costXml != null)
            {
                var propertyCollection = new PropertyCollection(costXml, "Cost");
                entityDef.Cost = new EntityDefCost(propertyCollection);
            }

            // DataFunctions is the one section built through a static factory on EntityDef instead
            // of a constructor.
            XElement dataFunctionsXml = entityDefXml.Element("EntityDef.DataFunctions");
            if (dataFunctionsXml != null)
            {
                var propertyCollection = new PropertyCollection(dataFunctionsXml, "DataFunctions");
                entityDef.DataFunctions = EntityDef.CreateDataFunctions(propertyCollection);
            }

            XElement entityEventsXml = entityDefXml.Element("EntityDef.EntityEvents");
            if (entityEventsXml != null)
            {
                var propertyCollection = new PropertyCollection(entityEventsXml, "EntityEvents");
                entityDef.EntityEvents = new EntityDefEntityEventCollection(propertyCollection);
            }

            XElement dataAspectsXml = entityDefXml.Element("EntityDef.DataAspects");
            if (dataAspectsXml != null)
            {
                var propertyCollection = new PropertyCollection(dataAspectsXml, "DataAspects");
                entityDef.DataAspects = new DataAspectCollection(propertyCollection);
            }

            XElement cacheXml = entityDefXml.Element("EntityDef.Cache");
            if (cacheXml != null)
            {
                var propertyCollection = new PropertyCollection(cacheXml, "Cache");
                entityDef.Cache = new EntityDefCache(propertyCollection);
            }

            XElement tokenXml = entityDefXml.Element("EntityDef.Tokens");
            if (tokenXml != null)
            {
                var propertyCollection = new PropertyCollection(tokenXml, "Tokens");
                entityDef.Tokens = new TokenCollection(propertyCollection);
            }

            XElement changeTrackingXml = entityDefXml.Element("EntityDef.ChangeTracking");
            if (changeTrackingXml != null)
            {
                var propertyCollection = new PropertyCollection(changeTrackingXml, "ChangeTracking");
                entityDef.ChangeTracking = new EntityDefChangeTracking(propertyCollection);
            }
        }

        /// <summary>
        /// Writes the definition into an element the caller supplies. Because createFromXml looks
        /// up every child by name, the order written here, which differs from the read order in a
        /// few places, does not affect reloading.
        /// </summary>
        protected override void createXml(EntityDef entityDef, XElement entityDefXml)
        {
            // The base writes the common resource fields first, matching the read path.
            base.createXml(entityDef, entityDefXml);
            // The third argument is the same default createFromXml falls back to, keeping each
            // flag's written and read defaults consistent.
            entityDefXml.SetValue("IsAttachable", entityDef.IsAttachable, BooleanType.Default);
            entityDefXml.SetValue("IsBrowsable", entityDef.IsBrowsable, BooleanType.Default);
            entityDefXml.SetValue("IsConfigurable", entityDef.IsConfigurable, BooleanType.Default);
            entityDefXml.SetValue("Description", entityDef.Description);
            entityDefXml.SetValue("Label", entityDef.Label);
            entityDefXml.SetValue("LabelPlural", entityDef.LabelPlural);
            entityDefXml.SetValue("LabelAbbv", entityDef.LabelAbbv);
            entityDefXml.SetValue("LabelAbbvPlural", entityDef.LabelAbbvPlural);
            entityDefXml.SetValue("StorageType", entityDef.StorageType, EntityStorageType.Entity);
            // EntityType is written as its enum name with no default, matching the parse without
            // fallback on read.
            entityDefXml.SetValue("EntityType", entityDef.EntityType.ToString());
            entityDefXml.SetValue("IsSearchable", entityDef.IsSearchable, BooleanType.Default);
            entityDefXml.SetValue("IsReportable", entityDef.IsReportable, BooleanType.Default);
            entityDefXml.SetValue("IsSparse", entityDef.IsSparse, BooleanType.Default);
            entityDefXml.SetValue("IsMultiOwner", entityDef.IsMultiOwner, BooleanType.Default);
            entityDefXml.SetValue("DefaultEntityActionList", entityDef.DefaultEntityActionList);
            entityDefXml.SetValue("DefaultReport", entityDef.DefaultReport);
            entityDefXml.SetValue("OwnerDeleteDeactivatesLinks", entityDef.OwnerDeleteDeactivatesLinks, BooleanType.Default);
            entityDefXml.SetValue("OwnerDeleteDeactivatesOwnerChildren", entityDef.OwnerDeleteDeactivatesOwnerChildren, BooleanType.Default);
            entityDefXml.SetValue("DeleteDeactivatesLinks", entityDef.DeleteDeactivatesLinks, BooleanType.Default);
            entityDefXml.SetValue("AppName", entityDef.AppName);
            entityDefXml.SetValue("AppLabel", entityDef.AppLabel);
            entityDefXml.SetValue("DocumentLabel", entityDef.DocumentLabel);
            entityDefXml.SetValue("AutomationLabel", entityDef.AutomationLabel);
            // false is passed as the default here, while the read side uses GetBool without an
            // explicit default.
            entityDefXml.SetValue("IsDynamicEntityDef", entityDef.IsDynamicEntityDef, false);

            // The attribute list is written only when the definition has one, so a definition read
            // without "Attributes" writes none back.
            if (entityDef.Attributes != null)
            {
                XElement entityAttributesXml = _entityDefAttributeListLoader.CreateXml(entityDef.Attributes);
                entityDefXml.Add(entityAttributesXml);
            }

            // Parents are always written in list form, never as the single "ParentEntityDef"
            // shorthand; a definition read from the shorthand comes back as a one-entry list.
            if (entityDef.ParentEntityDefs != null && entityDef.ParentEntityDefs.Count > 0)
            {
                var parentDefsXml = new XElement("ParentEntityDefs");

                foreach (ParentEntityDef parentEntityDef in entityDef.ParentEntityDefs)
                {
                    var defRefXml = new XElement("EntityDef");
                    defRefXml.SetValue("Ref", parentEntityDef.Name);
                    defRefXml.SetValue("SuppressInheritedSearches", parentEntityDef.SuppressInheritedSearches, false);

                    parentDefsXml.Add(defRefXml);
                }

                entityDefXml.Add(parentDefsXml);
            }

            // Permissions go through the same permission loader used on read; an empty list writes
            // no "Permissions" element.
            if (entityDef.Permissions != null && entityDef.Permissions.Count > 0)
            {
                var permissionsXml = new XElement("Permissions");

                foreach (Permission permission in entityDef.Permissions)
                {
                    permissionsXml.Add(_permissionLoader.CreateXml(permission));
                }

                entityDefXml.Add(permissionsXml);
            }

            // Called unconditionally, like the read side; the script settings loader decides what
            // to write when PlatformScript is null.
            _scriptSettingsLoader.CreateInParentXml(entityDefXml, "PlatformScript", entityDef.PlatformScript);

            // Hooks and tokens use the list-writing helpers with the same container names the read
            // path looks for.
            if (entityDef.PlatformHooks != null && entityDef.PlatformHooks.Count > 0)
            {
                entityDefXml.Add(_platformHookLoader.CreateListXml(entityDef.PlatformHooks, "PlatformHooks"));
            }

            if (entityDef.EntityDefTokens != null && entityDef.EntityDefTokens.Count > 0)
            {
                entityDefXml.Add(_tokenLoader.CreateListXml(entityDef.EntityDefTokens, "EntityDefTokens"));
            }

            // Each invalidation's Name is written back under "AttributeName", the element the read
            // path takes it from.
            if (entityDef.Invalidations != null && entityDef.Invalidations.Count > 0)
            {
                var invalidationsXml = new XElement("Invalidations");

                foreach (EntityDefInvalidation invalidation in entityDef.Invalidations)
                {
                    var invalidationXml = new XElement("Invalidation");
                    invalidationXml.SetValue("AttributeName", invalidation.Name);
                    invalidationXml.SetValue("Suppress", invalidation.Suppress, false);

                    invalidationsXml.Add(invalidationXml);
                }

                entityDefXml.Add(invalidationsXml);
            }

            // Options is written with no argument, while every later section passes "EntityDef";
            // this mirrors Options being read with an empty prefix.
            if (entityDef.Options != null)
            {
                XElement optionsXml = entityDef.Options.Properties.CreateXml();
                entityDefXml.Add(optionsXml);
            }

            // Every remaining section is written from its Properties bag only when set, so a
            // section absent on read stays absent on write.
            if (entityDef.Expressions != null)
            {
                XElement expressionsXml = entityDef.Expressions.Properties.CreateXml("EntityDef");
                entityDefXml.Add(expressionsXml);
            }

            if (entityDef.Delete != null)
            {
                XElement deleteXml = entityDef.Delete.Properties.CreateXml("EntityDef");
                entityDefXml.Add(deleteXml);
            }

            if (entityDef.RecycleBin != null)
            {
                XElement recycleBinXml = entityDef.RecycleBin.Properties.CreateXml("EntityDef");
                entityDefXml.Add(recycleBinXml);
            }

            if (entityDef.Copy != null)
            {
                XElement copyXml = entityDef.Copy.Properties.CreateXml("EntityDef");
                entityDefXml.Add(copyXml);
            }

            if (entityDef.Behaviors != null)
            {
                XElement behaviorsXml = entityDef.Behaviors.Properties.CreateXml("EntityDef");
                entityDefXml.Add(behaviorsXml);
            }

            if (entityDef.EmailIn != null)
            {
                XElement emailInXml = entityDef.EmailIn.Properties.CreateXml("EntityDef");
                entityDefXml.Add(emailInXml);
            }

            if (entityDef.UnrestrictedAttributes != null)
            {
                XElement unrestrictedAttributesXml = entityDef.UnrestrictedAttributes.Properties.CreateXml("EntityDef");
                entityDefXml.Add(unrestrictedAttributesXml);
            }

            if (entityDef.Labeling != null)
            {
                XElement labelingXml = entityDef.Labeling.Properties.CreateXml("EntityDef");
                entityDefXml.Add(labelingXml);
            }

            if (entityDef.Navigate != null)
            {
                XElement navigateXml = entityDef.Navigate.Properties.CreateXml("EntityDef");
                entityDefXml.Add(navigateXml);
            }

            if (entityDef.Import != null)
            {
                XElement importXml = entityDef.Import.Properties.CreateXml("EntityDef");
                entityDefXml.Add(importXml);
            }

            if (entityDef.DefaultMappings != null)
            {
                XElement defaultMappingsXml = entityDef.DefaultMappings.Properties.CreateXml("EntityDef");
                entityDefXml.Add(defaultMappingsXml);
            }

            if (entityDef.Deactivates != null)
            {
                XElement deactivatesXml = entityDef.Deactivates.Properties.CreateXml("EntityDef");
                entityDefXml.Add(deactivatesXml);
            }

            if (entityDef.Cost != null)
            {
                XElement costXml = entityDef.Cost.Properties.CreateXml("EntityDef");
                entityDefXml.Add(costXml);
            }

            if (entityDef.DataAspects != null)
            {
                XElement dataAspectsXml = entityDef.DataAspects.Properties.CreateXml("EntityDef");
                entityDefXml.Add(dataAspectsXml);
            }

            // DataFunctions is written from the Properties of whatever object the static factory
            // returned on read.
            if (entityDef.DataFunctions != null)
            {
                XElement dataFunctionsXml = entityDef.DataFunctions.Properties.CreateXml("EntityDef");
                entityDefXml.Add(dataFunctionsXml);
            }

            if (entityDef.EntityEvents != null)
            {
                XElement entityEventsXml = entityDef.EntityEvents.Properties.CreateXml("EntityDef");
                entityDefXml.Add(entityEventsXml);
            }

            if (entityDef.Cache != null)
            {
                XElement cacheXml = entityDef.Cache.Properties.CreateXml("EntityDef");
                entityDefXml.Add(cacheXml);
            }

            if (entityDef.Tokens != null)
            {
                XElement tokenXml = entityDef.Tokens.Properties.CreateXml("EntityDef");
                entityDefXml.Add(tokenXml);
            }

            if (entityDef.ChangeTracking != null)
            {
                XElement changeTrackingXml = entityDef.ChangeTracking.Properties.CreateXml("EntityDef");
                entityDefXml.Add(changeTrackingXml);
            }
        }
    }

    /// <summary>
    /// Reads and writes the tokens of the "EntityDefTokens" list under the same single and list
    /// element names.
    /// </summary>
    public class EntityDefTokenLoader : LoaderBase<EntityDefToken>
    {
        public EntityDefTokenLoader() : base("EntityDefToken", "EntityDefTokens")
        {
        }

        /// <summary>
        /// All four fields are read with GetString, not the interned variant the entity definition
        /// loader uses.
        /// </summary>
        protected override void createFromXml(XElement entityDefTokenXml, EntityDefToken entityDefToken)
        {
            entityDefToken.Name = entityDefTokenXml.GetString("Name");
            entityDefToken.Path = entityDefTokenXml.GetString("Path");
            entityDefToken.Token = entityDefTokenXml.GetString("Token");
            entityDefToken.Format = entityDefTokenXml.GetString("Format");
        }

        /// <summary>
        /// Writes the same four fields that createFromXml reads.
        /// </summary>
        protected override void createXml(EntityDefToken entityDefToken, XElement entityDefTokenXml)
        {
            entityDefTokenXml.SetValue("Name", entityDefToken.Name);
            entityDefTokenXml.SetValue("Path", entityDefToken.Path);
            entityDefTokenXml.SetValue("Token", entityDefToken.Token);
            entityDefTokenXml.SetValue("Format", entityDefToken.Format);
        }
    }
}
