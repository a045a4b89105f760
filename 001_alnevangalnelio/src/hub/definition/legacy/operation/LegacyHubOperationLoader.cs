/*
 * Reads and writes the mixed list of legacy hub operations, where the XML element name selects the
 * subtype. getListElements keeps only TaskOperation, ActivityBridge and SaveOperation children,
 * and createNew builds the matching empty object. createFromXml reads the shared Name before
 * handing the element to the subtype's own loader. When writing, getSingularXmlName picks the
 * element name from the runtime type and createXml passes the element to the same subtype loaders.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.script;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.definition.legacy.operation
{
    public class LegacyHubOperationLoader : LoaderBase<LegacyHubOperation>
    {
        #region Nested type: Xml

        /// <summary>
        /// Element names used by this loader. The three operation names must match across
        /// getListElements, getSingularXmlName and createNew, or an operation written under one
        /// name could not be read back.
        /// </summary>
        public static class Xml
        {
            public const string Name = "Name";
            public const string TaskOperation = "TaskOperation";
            public const string SaveOperation = "SaveOperation";
            public const string Operation = "Operation";
            public const string Operations = "Operations";
            public const string ActivityBridge = "ActivityBridge";
        }

        #endregion

        public LegacyHubOperationLoader()
            : base("Operation", "Operations")
        {
        }

        protected override void createFromXml(XElement operationXml, LegacyHubOperation operation)
        {
            // Read for every operation before the type checks, so a type handled by none of the
            // branches still gets its Name.
            operation.Name = operationXml.GetString(Xml.Name);

            if (operation is LegacyTaskOperation)
            {
                var loader = new LegacyTaskOperationLoader();
                loader.CreateFromXml(operationXml, operation as LegacyTaskOperation);
            }
            else if (operation is LegacySaveOperation)
            {
                var loader = new LegacySaveOperationLoader();
                loader.CreateFromXml(operationXml, operation as LegacySaveOperation);
            }
            else if (operation is LegacyActivityBridgeOperation)
            {
                var loader = new LegacyActivityBridgeOperationLoader();
                loader.CreateFromXml(operationXml, operation as LegacyActivityBridgeOperation);
            }
        }

        protected override void createXml(LegacyHubOperation operation, XElement operationXml)
        {
            if (operation is LegacyTaskOperation)
            {
                var loader = new LegacyTaskOperationLoader();
                loader.CreateXml(operation as LegacyTaskOperation, operationXml);
            }

            if (operation is LegacySaveOperation)
            {
                var loader = new LegacySaveOperationLoader();
                loader.CreateXml(operation as LegacySaveOperation, operationXml);
            }
            else if (operation is LegacyActivityBridgeOperation)
            {
                var loader = new LegacyActivityBridgeOperationLoader();
                loader.CreateXml(operation as LegacyActivityBridgeOperation, operationXml);
            }
        }

        protected override IEnumerable<XElement> getListElements(XElement listXml, XName singularXmlName)
        {
            // Children with any other local name are not yielded, so they are skipped without an
            // error when the list is read through this method.
            foreach (var operationXml in listXml.Elements())
            {
                switch (operationXml.Name.LocalName)
                {
                    case Xml.TaskOperation:
                    case Xml.ActivityBridge:
                    case Xml.SaveOperation:
                        yield return operationXml;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// The passed default name is ignored, and each operation is written under its subtype's
        /// element name, for example a LegacySaveOperation as SaveOperation. Any other type,
        /// including a plain LegacyHubOperation, throws.
        /// </summary>
        protected override XName getSingularXmlName(LegacyHubOperation operation, XName defaultSingularXmlName)
        {
            if (operation is LegacyTaskOperation)
            {
                return Xml.TaskOperation;
            }
            else if (operation is LegacySaveOperation)
            {
                return Xml.SaveOperation;
            }
            else if (operation is LegacyActivityBridgeOperation)
            {
                return Xml.ActivityBridge;
            }

            throw new Exception("Unknown operation");
        }

        /// <summary>
        /// Returns a new empty object for the element's local name, and its values come from
        /// createFromXml. An unknown name throws with that name in the message.
        /// </summary>
        protected override LegacyHubOperation createNew(XElement operationXml)
        {
            switch (operationXml.Name.LocalName)
            {
                case Xml.TaskOperation: return new LegacyTaskOperation();
                case Xml.ActivityBridge: return new LegacyActivityBridgeOperation();
                case Xml.SaveOperation: return new LegacySaveOperation();
                default: throw new Exception(string.Format("{0} is not a known operation", operationXml.Name.LocalName));
            }
        }
    }
}
