/*
 * Converts workflow operations to and from XML for a generic loader base. Six operation kinds are
 * told apart by element local name when reading and by runtime type when writing. When reading,
 * getListElements picks the operation children of a list element, createNew maps a child's local
 * name to an empty instance, and createFromXml fills an instance through a per-kind reader. When
 * writing, getSingularXmlName picks the element name and createXml calls a per-kind writer that
 * handles the same fields the matching reader reads. Element and value names come from the nested
 * Xml constants class, except for the literal cases in createNew and the When element name chosen
 * by the property collection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.hub.condition;

namespace alnevan.galnelio.inflow.operation.loader
{
    public class OperationLoader : LoaderBase<Operation>
    {
        /// <summary>
        /// The base gets the generic singular and plural names, and the overrides below swap the
        /// singular name for one of six kind-specific names. As a result, getListElements does not
        /// pick up a child literally named Operation.
        /// </summary>
        public OperationLoader()
            : base(Xml.Operation, Xml.Operations) { }

        /// <summary>
        /// Fills an already created operation by testing its runtime type and calling the matching
        /// reader. The tests run in order and the first match wins, so if one operation class
        /// derives from another, the branch order decides which reader runs. An operation of none
        /// of the six types is left untouched, and no exception is thrown.
        /// </summary>
        protected override void createFromXml(XElement operationXml, Operation operation)
        {
            if (operation is SaveOperation)
            {   
                createSaveFromXml(operationXml, operation as SaveOperation);
            }
            else if (operation is ScriptOperation)
            {
                createScriptFromXml(operationXml, operation as ScriptOperation);
            }
            else if (operation is DeleteOperation)
            {
                createDeleteFromXml(operationXml, operation as DeleteOperation);
            }
            else if (operation is TransformOperation)
            {
                createTransformFromXml(operationXml, operation as TransformOperation);
            }
            else if (operation is CustomOperation)
            {
                createCustomFromXml(operationXml, operation as CustomOperation);
            }
            else if (operation is EventOperation)
            {
                createEventFromXml(operationXml, operation as EventOperation);
            }
        }

        /// <summary>
        /// The save, delete and script readers share three fields: WorkingSet and Description are
        /// read as strings, and TransactionScope as an enum with OperationTransactionScope.Default
        /// passed as the default argument. The script reader adds ScriptName.
        /// </summary>
        private void createSaveFromXml(XElement operationXml, SaveOperation saveOperation)
        {
            saveOperation.WorkingSet = operationXml.GetString(Xml.WorkingSet);
            saveOperation.Description = operationXml.GetString(Xml.Description);
            saveOperation.TransactionScope = operationXml.GetEnum(Xml.TransactionScope, OperationTransactionScope.Default);  
        }

         private void createScriptFromXml(XElement operationXml, ScriptOperation scriptOperation)
        {
            scriptOperation.WorkingSet = operationXml.GetString(Xml.WorkingSet);
            scriptOperation.Description = operationXml.GetString(Xml.Description);
            scriptOperation.TransactionScope = operationXml.GetEnum(Xml.TransactionScope, OperationTransactionScope.Default);
            scriptOperation.ScriptName = operationXml.GetString(Xml.ScriptName);
        }

        private void createDeleteFromXml(XElement operationXml, DeleteOperation deleteOperation)
        {
            deleteOperation.WorkingSet = operationXml.GetString(Xml.WorkingSet);
            deleteOperation.Description = operationXml.GetString(Xml.Description);
            deleteOperation.TransactionScope = operationXml.GetEnum(Xml.TransactionScope, OperationTransactionScope.Default);
        }

        /// <summary>
        /// Reads the event's scalar fields and then, if present, its condition set from the
        /// Event.When child.
        /// </summary>
        private void createEventFromXml(XElement operationXml, EventOperation eventOperation)
        {
            eventOperation.Source = operationXml.GetString(Xml.Source);
            eventOperation.Name = operationXml.GetString(Xml.Name);
            eventOperation.WorkingSet = operationXml.GetString(Xml.WorkingSet);
            eventOperation.Description = operationXml.GetString(Xml.Description);
            eventOperation.TransactionScope = operationXml.GetEnum(Xml.TransactionScope, OperationTransactionScope.Default);
            eventOperation.NewEntityPolicy = operationXml.GetEnum(Xml.NewEntityPolicy, NewEntityPolicy.Default);

            // When the Event.When child is missing, When is not assigned and keeps the value the
            // operation already had. This pairs with createEventXml, which writes nothing for a
            // null When.
            var whenElement = operationXml.Element(Xml.EventWhen);
            if (whenElement != null)
            {
                // The child's content is wrapped in a PropertyCollection and then in a
                // ConditionCollection. createEventXml writes it back through When.Properties, so
                // the conditions round-trip only through that property collection.
                var properties = new PropertyCollection(whenElement, "");
                eventOperation.When = new ConditionCollection(properties);
            }
        }

        /// <summary>
        /// Reads name, description, transaction scope and working set, then builds one
        /// TransformTargetAttribute per TargetAttribute child. The per-attribute field list is
        /// repeated in createTransformFromXml and in both writers. A field added to
        /// TransformTargetAttribute must be added in all four places to survive a save and reload.
        /// </summary>
        private void createCustomFromXml(XElement customXml, CustomOperation customOperation)
        {
            customOperation.Name = customXml.GetString(Xml.Name);
            customOperation.Description = customXml.GetString(Xml.Description);
            customOperation.TransactionScope = customXml.GetEnum(Xml.TransactionScope, OperationTransactionScope.Default);
            customOperation.WorkingSet = customXml.GetString(Xml.WorkingSet);

            // Without a TargetAttributes child the loop is skipped and the collection keeps its
            // contents. Entries are appended with Add rather than replacing the collection, so
            // TargetAttributes must be non-null before this runs.
            var targetAttributesXml = customXml.Element(Xml.TargetAttributes);
            if (targetAttributesXml != null)
            {
                // Only direct children named TargetAttribute are taken, in document order, and
                // other children are ignored. Example: three TargetAttribute children give three
                // entries, added in that same order.
                foreach (var attributeXml in targetAttributesXml.Elements(Xml.TargetAttribute))
                {
                    TransformTargetAttribute targetAttribute = new TransformTargetAttribute();

                    targetAttribute.Name = attributeXml.GetString(Xml.Name);
                    // DataType is read with EntityAttributeDataType.String as the default
                    // argument, while ResolvementType uses TargetAttributeResolvementType.Default.
                    targetAttribute.DataType = attributeXml.GetEnum(Xml.DataType, EntityAttributeDataType.String);
                    targetAttribute.SourceAttribute = attributeXml.GetString(Xml.SourceAttribute);
                    targetAttribute.ResolvementType = attributeXml.GetEnum(Xml.ResolvementType, TargetAttributeResolvementType.Default);
                    targetAttribute.DataSource = attributeXml.GetString(Xml.DataSource);
                    targetAttribute.DataSourceParameter = attributeXml.GetString(Xml.DataSourceParameter);
                    targetAttribute.EntityDefAttributeLabel = attributeXml.GetString(Xml.EntityDefAttributeLabel);
                    targetAttribute.EntityDefAttributeDescription = attributeXml.GetString(Xml.EntityDefAttributeDescription);
                    targetAttribute.Source = attributeXml.GetString(Xml.Source);
                    targetAttribute.Notes = attributeXml.GetString(Xml.Notes);
                    targetAttribute.WorkingSet = attributeXml.GetString(Xml.WorkingSet);

                    // Platform script settings come from a PlatformScript child of this attribute
                    // element. createCustomXml writes them back under the same name through
                    // CreateInParentXml.
                    ScriptSettingsLoader cscriptLoader = new ScriptSettingsLoader();
                    targetAttribute.PlatformScript = cscriptLoader.CreateFromParentXml(attributeXml, Xml.PlatformScript);

                    customOperation.TargetAttributes.Add(targetAttribute);
                }
            }
        }

        /// <summary>
        /// Reads the transform's scalar settings, its data source resolution script and its target
        /// attributes. UpdateIfExisting and DisableEntityCache are read with false as the default
        /// argument, and the enums with their Default members.
        /// </summary>
        private void createTransformFromXml(XElement operationXml, TransformOperation transformOperation)
        {
            transformOperation.Description = operationXml.GetString(Xml.Description);
            transformOperation.Source = operationXml.GetString(Xml.Source);
            transformOperation.WorkingSet = operationXml.GetString(Xml.WorkingSet);
            transformOperation.EntityDef = operationXml.GetString(Xml.EntityDef);
            transformOperation.MatchExistingBy = operationXml.GetEnum(Xml.MatchExistingBy, MatchExistingBy.Default);
            transformOperation.MatchExistingPolicy = operationXml.GetEnum(Xml.MatchExistingPolicy, MatchExistingPolicy.Default);
            transformOperation.ExistingTargetAttribute = operationXml.GetString(Xml.ExistingTargetAttribute);
            transformOperation.ExistingSourceAttribute = operationXml.GetString(Xml.ExistingSourceAttribute);
            transformOperation.ParentAttribute = operationXml.GetString(Xml.ParentAttribute);
            transformOperation.ChildAttribute = operationXml.GetString(Xml.ChildAttribute);
            transformOperation.UpdateIfExisting = operationXml.GetBool(Xml.UpdateIfExisting, false);
            transformOperation.KeyAttribute = operationXml.GetString(Xml.KeyAttribute);
            transformOperation.ParentKeyAttribute = operationXml.GetString(Xml.ParentKeyAttribute);
            transformOperation.DisableEntityCache = operationXml.GetBool(Xml.DisableEntityCache, false);
            transformOperation.DataSource = operationXml.GetString(Xml.DataSource);
            transformOperation.DataSourceAttributeName = operationXml.GetString(Xml.DataSourceAttributeName);
            transformOperation.DataSourceParameter = operationXml.GetString(Xml.DataSourceParameter);
            transformOperation.DataSourceAttributeResolution = operationXml.GetEnum(Xml.DataSourceAttributeResolution, DataSourceAttributeResolution.Default);
            // This one ScriptSettingsLoader reads the operation's
            // DataSourceAttributeResolutionScript child and, further down, the PlatformScript
            // child of each target attribute.
            ScriptSettingsLoader scriptLoader = new ScriptSettingsLoader();
            transformOperation.DataSourceAttributeResolutionScript = scriptLoader.CreateFromParentXml(operationXml, Xml.DataSourceAttributeResolutionScript);
            transformOperation.TransactionScope = operationXml.GetEnum(Xml.TransactionScope, OperationTransactionScope.Default);

            // Target attributes are handled as in createCustomFromXml: a missing TargetAttributes
            // element leaves the collection as it is, and each TargetAttribute child becomes one
            // appended entry.
            var targetAttributesXml = operationXml.Element(Xml.TargetAttributes);
            if (targetAttributesXml != null)
            {
                foreach (var attributeXml in targetAttributesXml.Elements(Xml.TargetAttribute))
                {
                    TransformTargetAttribute targetAttribute = new TransformTargetAttribute();

                    targetAttribute.Name = attributeXml.GetString(Xml.Name);
                    targetAttribute.DataType = attributeXml.GetEnum(Xml.DataType, EntityAttributeDataType.String);
                    targetAttribute.SourceAttribute = attributeXml.GetString(Xml.SourceAttribute);
                    targetAttribute.ResolvementType = attributeXml.GetEnum(Xml.ResolvementType, TargetAttributeResolvementType.Default);
                    targetAttribute.DataSource = attributeXml.GetString(Xml.DataSource);
                    targetAttribute.DataSourceParameter = attributeXml.GetString(Xml.DataSourceParameter);
                    targetAttribute.EntityDefAttributeLabel = attributeXml.GetString(Xml.EntityDefAttributeLabel);
                    targetAttribute.EntityDefAttributeDescription = attributeXml.GetString(Xml.EntityDefAttributeDescription);
                    targetAttribute.Source = attributeXml.GetString(Xml.Source);
                    targetAttribute.Notes = attributeXml.GetString(Xml.Notes);
                    targetAttribute.WorkingSet = attributeXml.GetString(Xml.WorkingSet);

                    targetAttribute.PlatformScript = scriptLoader.CreateFromParentXml(attributeXml, Xml.PlatformScript);

                    transformOperation.TargetAttributes.Add(targetAttribute);
                }
            }
        }

        /// <summary>
        /// Writes an operation's fields into its element by dispatching on runtime type, as
        /// createFromXml does, but TransformOperation is tested first here. If the operation
        /// classes form a hierarchy, the first matching test decides the writer. An operation of
        /// none of the six types adds nothing.
        /// </summary>
        protected override void createXml(Operation operation, XElement operationXml)
        {
            if (operation is TransformOperation)
            {
                createTransformXml(operationXml, operation as TransformOperation);
            }
            else if (operation is SaveOperation)
            {
                createSaveXml(operationXml, operation as SaveOperation);
            }
            else if (operation is ScriptOperation)
            {
                createScriptXml(operationXml, operation as ScriptOperation);
            }
            else if (operation is DeleteOperation)
            {
                createDeleteXml(operationXml, operation as DeleteOperation);
            }
            else if (operation is CustomOperation)
            {
                createCustomXml(operationXml, operation as CustomOperation);
            }
            else if (operation is EventOperation)
            {
                createEventXml(operationXml, operation as EventOperation);
            }
        }

        /// <summary>
        /// Writes the three fields the save reader reads back. The script writer follows the same
        /// pattern plus ScriptName, and the delete writer matches it exactly.
        /// </summary>
        private void createSaveXml(XElement operationXml, SaveOperation saveOperation)
        {
            operationXml.SetValue(Xml.WorkingSet, saveOperation.WorkingSet);
            operationXml.SetValue(Xml.Description, saveOperation.Description);
            operationXml.SetValue(Xml.TransactionScope, saveOperation.TransactionScope);
        }

        private void createScriptXml(XElement operationXml, ScriptOperation scriptOperation)
        {
            operationXml.SetValue(Xml.WorkingSet, scriptOperation.WorkingSet);
            operationXml.SetValue(Xml.Description, scriptOperation.Description);
            operationXml.SetValue(Xml.TransactionScope, scriptOperation.TransactionScope);
            operationXml.SetValue(Xml.ScriptName, scriptOperation.ScriptName);
        }

        private void createDeleteXml(XElement operationXml, DeleteOperation deleteOperation)
        {
            operationXml.SetValue(Xml.WorkingSet, deleteOperation.WorkingSet);
            operationXml.SetValue(Xml.Description, deleteOperation.Description);
            operationXml.SetValue(Xml.TransactionScope, deleteOperation.TransactionScope);
        }

        /// <summary>
        /// Writes the event fields read by createEventFromXml, then appends the When condition set
        /// if there is one.
        /// </summary>
        private void createEventXml(XElement operationXml, EventOperation eventOperation)
        {
            operationXml.SetValue(Xml.Name, eventOperation.Name);
            operationXml.SetValue(Xml.Source, eventOperation.Source);
            operationXml.SetValue(Xml.WorkingSet, eventOperation.WorkingSet);
            operationXml.SetValue(Xml.Description, eventOperation.Description);
            operationXml.SetValue(Xml.TransactionScope, eventOperation.TransactionScope);
            operationXml.SetValue(Xml.NewEntityPolicy, eventOperation.NewEntityPolicy);

            // A null When writes no child, and on reload the missing Event.When element leaves
            // When unassigned.
            if (eventOperation.When != null)
            {
                // The element name of this child is chosen by CreateXml. createEventFromXml finds
                // it again only if that name equals Xml.EventWhen.
                var whenXml = eventOperation.When.Properties.CreateXml();
                operationXml.Add(whenXml);
            }
        }

        /// <summary>
        /// Writes the custom operation's scalar fields, then one TargetAttributes element. It holds
        /// one TargetAttribute child per entry, in collection order, each with the fields
        /// createCustomFromXml reads.
        /// </summary>
        private void createCustomXml(XElement operationXml, CustomOperation customOperation)
        {
            operationXml.SetValue(Xml.Name, customOperation.Name);
            operationXml.SetValue(Xml.Description, customOperation.Description);
            operationXml.SetValue(Xml.TransactionScope, customOperation.TransactionScope);
            operationXml.SetValue(Xml.WorkingSet, customOperation.WorkingSet);

            // A null or empty collection writes no TargetAttributes element, and reading that back
            // adds nothing. Example: two entries give one TargetAttributes element with two
            // children, which load back as two entries.
            if (customOperation.TargetAttributes != null && customOperation.TargetAttributes.Count > 0)
            {
                var targetAttributesXml = new XElement(Xml.TargetAttributes);
                foreach (var targetAttribute in customOperation.TargetAttributes)
                {
                    var attributeXml = new XElement(Xml.TargetAttribute);
                    attributeXml.SetValue(Xml.Name, targetAttribute.Name);
                    attributeXml.SetValue(Xml.DataType, targetAttribute.DataType);
                    attributeXml.SetValue(Xml.SourceAttribute, targetAttribute.SourceAttribute);
                    // ResolvementType is written with TargetAttributeResolvementType.Default as
                    // its default argument, the same value the readers pass to GetEnum.
                    attributeXml.SetValue(Xml.ResolvementType, targetAttribute.ResolvementType, TargetAttributeResolvementType.Default);
                    attributeXml.SetValue(Xml.DataSource, targetAttribute.DataSource);
                    attributeXml.SetValue(Xml.DataSourceParameter, targetAttribute.DataSourceParameter);
                    attributeXml.SetValue(Xml.EntityDefAttributeLabel, targetAttribute.EntityDefAttributeLabel);
                    attributeXml.SetValue(Xml.EntityDefAttributeDescription, targetAttribute.EntityDefAttributeDescription);
                    attributeXml.SetValue(Xml.Source, targetAttribute.Source);
                    attributeXml.SetValue(Xml.Notes, targetAttribute.Notes);
                    attributeXml.SetValue(Xml.WorkingSet, targetAttribute.WorkingSet);

                    // Platform script settings go into a PlatformScript child of the attribute
                    // element, the name both readers look for.
                    ScriptSettingsLoader cscriptLoader = new ScriptSettingsLoader();
                    cscriptLoader.CreateInParentXml(attributeXml, Xml.PlatformScript, targetAttribute.PlatformScript);                   

                    targetAttributesXml.Add(attributeXml);
                }

                operationXml.Add(targetAttributesXml);
            }
        }

        /// <summary>
        /// Writes the same transform fields createTransformFromXml reads, then the target
        /// attributes in the same shape as createCustomXml.
        /// </summary>
        private void createTransformXml(XElement operationXml, TransformOperation transformOperation)
        {
            operationXml.SetValue(Xml.Description, transformOperation.Description);
            operationXml.SetValue(Xml.Source, transformOperation.Source);
            operationXml.SetValue(Xml.WorkingSet, transformOperation.WorkingSet);
            operationXml.SetValue(Xml.EntityDef, transformOperation.EntityDef);
            // MatchExistingBy, MatchExistingPolicy, UpdateIfExisting, DisableEntityCache and
            // DataSourceAttributeResolution are written with the same default values the reader
            // passes. Each reader default and its writer default must be changed together.
            operationXml.SetValue(Xml.MatchExistingBy, transformOperation.MatchExistingBy, MatchExistingBy.Default);
            operationXml.SetValue(Xml.MatchExistingPolicy, transformOperation.MatchExistingPolicy, MatchExistingPolicy.Default);
            operationXml.SetValue(Xml.ExistingSourceAttribute, transformOperation.ExistingSourceAttribute);
            operationXml.SetValue(Xml.ExistingTargetAttribute, transformOperation.ExistingTargetAttribute);
            operationXml.SetValue(Xml.ParentAttribute, transformOperation.ParentAttribute);
            operationXml.SetValue(Xml.ChildAttribute, transformOperation.ChildAttribute);
            operationXml.SetValue(Xml.UpdateIfExisting, transformOperation.UpdateIfExisting, false);
            operationXml.SetValue(Xml.KeyAttribute, transformOperation.KeyAttribute);
            operationXml.SetValue(Xml.ParentKeyAttribute, transformOperation.ParentKeyAttribute);
            operationXml.SetValue(Xml.DisableEntityCache, transformOperation.DisableEntityCache, false);
            operationXml.SetValue(Xml.DataSource, transformOperation.DataSource);
            operationXml.SetValue(Xml.DataSourceAttributeName, transformOperation.DataSourceAttributeName);
            operationXml.SetValue(Xml.DataSourceParameter, transformOperation.DataSourceParameter);
            operationXml.SetValue(Xml.DataSourceAttributeResolution, transformOperation.DataSourceAttributeResolution, DataSourceAttributeResolution.Default);
            ScriptSettingsLoader scriptLoader = new ScriptSettingsLoader();
            // The resolution script goes into a DataSourceAttributeResolutionScript child, the
            // name the reader looks for. This loader instance is reused below for each target
            // attribute's PlatformScript.
            scriptLoader.CreateInParentXml(operationXml, Xml.DataSourceAttributeResolutionScript, transformOperation.DataSourceAttributeResolutionScript);
            operationXml.SetValue(Xml.TransactionScope, transformOperation.TransactionScope);

            // As in createCustomXml, a null or empty list writes no TargetAttributes element.
            if (transformOperation.TargetAttributes != null && transformOperation.TargetAttributes.Count > 0)
            {
                var targetAttributesXml = new XElement(Xml.TargetAttributes);
                foreach (var targetAttribute in transformOperation.TargetAttributes)
                {
                    var attributeXml = new XElement(Xml.TargetAttribute);
                    attributeXml.SetValue(Xml.Name, targetAttribute.Name);
                    attributeXml.SetValue(Xml.DataType, targetAttribute.DataType);
                    attributeXml.SetValue(Xml.SourceAttribute, targetAttribute.SourceAttribute);
                    attributeXml.SetValue(Xml.ResolvementType, targetAttribute.ResolvementType, TargetAttributeResolvementType.Default);
                    attributeXml.SetValue(Xml.DataSource, targetAttribute.DataSource);
                    attributeXml.SetValue(Xml.DataSourceParameter, targetAttribute.DataSourceParameter);
                    attributeXml.SetValue(Xml.EntityDefAttributeLabel, targetAttribute.EntityDefAttributeLabel);
                    attributeXml.SetValue(Xml.EntityDefAttributeDescription, targetAttribute.EntityDefAttributeDescription);
                    attributeXml.SetValue(Xml.Source, targetAttribute.Source);
                    attributeXml.SetValue(Xml.Notes, targetAttribute.Notes);
                    attributeXml.SetValue(Xml.WorkingSet, targetAttribute.WorkingSet);

                    scriptLoader.CreateInParentXml(attributeXml, Xml.PlatformScript, targetAttribute.PlatformScript);

                    targetAttributesXml.Add(attributeXml);
                }

                operationXml.Add(targetAttributesXml);
            }
        }

        /// <summary>
        /// Selects the operation elements inside a list element: the direct children whose local
        /// name is one of the six kind names, in document order. Namespaces are not compared. Any
        /// other child, including one named Operation, is skipped without an error. Example:
        /// children Save, Note and Event yield Save and Event.
        /// </summary>
        protected override IEnumerable<XElement> getListElements(XElement listXml, XName singularXmlName)
        {
            return listXml.Elements()
                .Where(
                     x => x.Name.LocalName == Xml.Save
                          || x.Name.LocalName == Xml.Delete
                          || x.Name.LocalName == Xml.Transform 
                          || x.Name.LocalName == Xml.Script
                          || x.Name.LocalName == Xml.Custom
                          || x.Name.LocalName == Xml.Event);
        }

        /// <summary>
        /// Chooses the element name used to write an operation, so each kind is stored under the
        /// name createNew maps back to the same class. Example: a DeleteOperation is written as a
        /// Delete element, and createNew turns Delete back into a DeleteOperation.
        /// </summary>
        protected override XName getSingularXmlName(Operation operation, XName defaultSingularXmlName)
        {
            if (operation is TransformOperation)
            {
                return Xml.Transform;
            }

            if (operation is SaveOperation)
            {
                return Xml.Save;
            }

            if (operation is DeleteOperation)
            {
                return Xml.Delete;
            }

            if (operation is CustomOperation)
            {
                return Xml.Custom;
            }

            if (operation is ScriptOperation)
            {
                return Xml.Script;
            }

            if (operation is EventOperation)
            {
                return Xml.Event;
            }

            // An operation of none of the six types throws here, whereas createXml simply writes
            // nothing for it.
            throw new OperationLoaderException("Unknown operation");
        }

        /// <summary>
        /// Creates an empty operation from an element's local name. The cases are string literals
        /// equal to the Save, Delete, Transform, Custom, Script and Event constants, so changing
        /// one of those constant values means changing the matching case too. The comparison is
        /// case-sensitive, so an element named save is not accepted.
        /// </summary>
        protected override Operation createNew(XElement operationXml)
        {
            switch (operationXml.Name.LocalName)
            {
                case "Save":
                    return new SaveOperation();
                case "Delete":
                    return new DeleteOperation();
                case "Transform":
                    return new TransformOperation();
                case "Custom":
                    return new CustomOperation();
                case "Script":
                    return new ScriptOperation();
                case "Event":
                    return new EventOperation();
            }

            // A name outside the six cases raises OperationLoaderException with a {0} message
            // template and the element's local name as its argument.
            throw new OperationLoaderException("{0} is not a known operation", operationXml.Name.LocalName);
        }

        /// <summary>
        /// Names of the XML elements and values this loader reads and writes. Within this class,
        /// Operation and Operations are used only by the constructor.
        /// </summary>
        public static class Xml
        { 
            public const string Description = "Description";
            public const string Custom = "Custom";
            public const string Name = "Name";
            public const string DataType = "DataType";
            public const string SourceAttribute = "SourceAttribute";            
            public const string ResolvementType = "ResolvementType";
            public const string DataSource = "DataSource";           
            public const string DataSourceAttributeName = "DataSourceAttributeName";
            public const string DataSourceParameter = "DataSourceParameter";            
            public const string DataSourceAttributeResolution = "DataSourceAttributeResolution";
            public const string DataSourceAttributeResolutionScript = "DataSourceAttributeResolutionScript";
            public const string Operation = "Operation";
            public const string Operations = "Operations";
            public const string PlatformScript = "PlatformScript";
            public const string Transform = "Transform";
            public const string Save = "Save";
            public const string Script = "Script";
            public const string Delete = "Delete";
            public const string Event = "Event";
            public const string WorkingSet = "WorkingSet";
            public const string Source = "Source";
            public const string Notes = "Notes";
            public const string EntityDef = "EntityDef";
            public const string MatchExistingBy = "MatchExistingBy";
            public const string MatchExistingPolicy = "MatchExistingPolicy";
            public const string ExistingTargetAttribute = "ExistingTargetAttribute";
            public const string ExistingSourceAttribute = "ExistingSourceAttribute";
            public const string TargetAttributes = "TargetAttributes";
            public const string TargetAttribute = "TargetAttribute";
            public const string ParentAttribute = "ParentAttribute";
            public const string ChildAttribute = "ChildAttribute";
            public const string UpdateIfExisting = "UpdateIfExisting";
            public const string EntityDefAttributeLabel = "EntityDefAttributeLabel";
            public const string EntityDefAttributeDescription = "EntityDefAttributeDescription";
            public const string KeyAttribute = "KeyAttribute";
            public const string ParentKeyAttribute = "ParentKeyAttribute";
            public const string TransactionScope = "TransactionScope";
            public const string ScriptName = "ScriptName";
            public const string DisableEntityCache = "DisableEntityCache";
            public const string NewEntityPolicy = "NewEntityPolicy";
            /// <summary>
            /// The dot is part of the name, so lookup with this value matches only a child element
            /// literally named Event.When.
            /// </summary>
            public const string EventWhen = "Event.When";
        }
    }
}
