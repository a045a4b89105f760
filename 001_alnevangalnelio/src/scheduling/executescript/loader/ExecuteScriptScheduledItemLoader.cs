using System.Linq;
using System.Xml.Linq;

using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.scheduling.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.scheduling.executescript.loader
{
    /// <summary>
    /// ScheduledItem loader.
    /// </summary>
    public class ExecuteScriptScheduledItemLoader : ScheduledItemLoader<ExecuteScriptScheduledItem>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ExecuteScriptScheduledItemLoader() :
            base("ExecuteScript", "ExecuteScripts")
        {
        }

        /// <summary>
        /// Builds an ScheduledItem object from an Xml file.
        /// </summary>
        /// <param name="executeScriptScheduledItemXml">Xml Data</param>
        /// <param name="executeScriptScheduledItem">ScheduledItem object</param>
        protected override void createFromXml(XElement executeScriptScheduledItemXml,
                                              ExecuteScriptScheduledItem executeScriptScheduledItem)
        {
            // Key, schedules and run state are read by the base loader, then the script fields.
            base.createFromXml(executeScriptScheduledItemXml, executeScriptScheduledItem);
            executeScriptScheduledItem.ScriptName = executeScriptScheduledItemXml.GetString("ScriptName");
            XElement parametersElement = executeScriptScheduledItemXml.Element("Parameters");
            if (parametersElement != null)
            {
                ParameterCollectionLoader loader = new ParameterCollectionLoader();
                // Without a Parameters element the collection set by the constructor is kept.
                executeScriptScheduledItem.Parameters = loader.CreateFromXml(parametersElement);
            }
        }

        /// <summary>
        /// Builds an Xml document from an ScheduledItem.
        /// </summary>
        /// <param name="executeScriptScheduledItem">ScheduledItem object</param>
        /// <param name="executeScriptScheduledItemXml">Xml data to create</param>
        protected override void createXml(ExecuteScriptScheduledItem executeScriptScheduledItem,
                                          XElement executeScriptScheduledItemXml)
        {
            base.createXml(executeScriptScheduledItem, executeScriptScheduledItemXml);
            executeScriptScheduledItemXml.SetValue("ScriptName", executeScriptScheduledItem.ScriptName);
            // An empty collection writes no element, which reads back as the constructor's empty
            // collection.
            if (executeScriptScheduledItem.Parameters != null && executeScriptScheduledItem.Parameters.Any())
            {
                ParameterCollectionLoader loader = new ParameterCollectionLoader();
                executeScriptScheduledItemXml.Add(loader.CreateXml(executeScriptScheduledItem.Parameters));
            }
        }
    }
}
