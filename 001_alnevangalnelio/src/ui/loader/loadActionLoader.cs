/*
 * Converts a LoadAction to and from a "LoadAction" element; a LoadAction holds a name, an action
 * and an optional Where condition list. The action goes through an ActionLoader kept per instance,
 * using its parent-element helpers under the name "Action". The conditions go through a
 * ConditionalLoader created per call.
 */
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.ui.action;
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    public class LoadActionLoader
    {
        protected ActionLoader _actionLoader = new ActionLoader();

        /// <summary>
        /// Where is only assigned when a Where element exists; otherwise it keeps the initial value
        /// of the new LoadAction.
        /// </summary>
        public LoadAction CreateFromXml(XElement loadActionXml)
        {
            LoadAction loadAction = new LoadAction()
            {
                Name = loadActionXml.GetString("Name"),
                Action = _actionLoader.CreateFromParentXml(loadActionXml, "Action"),
            };

            var whereNode = loadActionXml.Element("Where");
            if (whereNode != null)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                loadAction.Where = conditionalLoader.CreateListFromXml(whereNode, true);
            }

            return loadAction;
        }
        public XElement CreateXml(LoadAction loadAction)
        {
            XElement loadActionXml = new XElement("LoadAction");
            // Name is added directly as an XML attribute, and only when it is non-empty.
            if (!string.IsNullOrEmpty(loadAction.Name))
            {
                loadActionXml.Add(new XAttribute("Name", loadAction.Name));
            }
            _actionLoader.CreateInParentXml(loadActionXml, loadAction.Action, "Action");

            // Where.Count is read without a null check, so Where must be non-null here, including
            // for a LoadAction whose XML had no Where element. A Where list is written only when
            // it has at least one entry.
            if (loadAction.Where.Count > 0)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                loadActionXml.Add(conditionalLoader.CreateXmlFromList(loadAction.Where, "Where"));
            }

            return loadActionXml;
        }
    }
}
