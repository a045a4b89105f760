/*
 * Converts LoadActions to and from a "LoadActions" element. LoadActions is a collection of
 * LoadAction items that also carries an execution mode and a completion action. Each LoadAction
 * child is handled by LoadActionLoader, so the item format lives there, and the completion action
 * goes through an ActionLoader kept per instance.
 */
using alnevan.galnelio.ui.action.loader;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.ui.loader
{
    public class LoadActionsLoader
    {
        protected ActionLoader _actionLoader = new ActionLoader();

        public LoadActions CreateFromXml(XElement loadActionsXml)
        {
            LoadActions loadActions = new LoadActions()
            {
                LoadCompleteAction = _actionLoader.CreateFromParentXml(loadActionsXml, "LoadCompleteAction"),
                ExecutionMode = loadActionsXml.GetEnum<action.ActionExecutionMode>("ExecutionMode", action.ActionExecutionMode.Default),
            };

            // Only direct LoadAction children are taken, in document order. When there are none,
            // no LoadActionLoader is created and the collection stays as constructed.
            var loadActionNodes = loadActionsXml.Elements("LoadAction");
            if (loadActionNodes.Any())
            {
                LoadActionLoader loadActionLoader = new LoadActionLoader();
                // Select is lazy; AddRange enumerates it, calling CreateFromXml once per element.
                loadActions.AddRange(loadActionNodes.Select(loadActionLoader.CreateFromXml));
            }

            return loadActions;
        }

        public XElement CreateXml(LoadActions loadActions)
        {
            XElement actionsXml = new XElement("LoadActions");

            // Both values are cast to Enum before the call, with ActionExecutionMode.Default as
            // the default value, mirroring the Default fallback the reader passes to GetEnum.
            actionsXml.SetValue("ExecutionMode", (Enum)loadActions.ExecutionMode, (Enum)action.ActionExecutionMode.Default);

            _actionLoader.CreateInParentXml(actionsXml, loadActions.LoadCompleteAction, "LoadCompleteAction");

            if (loadActions.Any())
            {
                LoadActionLoader loadActionLoader = new LoadActionLoader();
                // Items are added as direct children in enumeration order, so reading back with
                // Elements("LoadAction") keeps the same order.
                foreach (LoadAction loadAction in loadActions)
                {
                    actionsXml.Add(loadActionLoader.CreateXml(loadAction));
                }
            }

            return actionsXml;
        }
    }
}
