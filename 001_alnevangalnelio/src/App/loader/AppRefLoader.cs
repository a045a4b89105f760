/*
 * Maps an app reference (its Ref, Label, Behavior and AvailableIn) to and from XML, with one
 * optional DisabledWhen condition held in an App.DisabledWhen child element. In both directions
 * the condition goes through ConditionCollection and PropertyCollection rather than being written
 * field by field.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.utility;
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.app.loader
{
    public class AppRefLoader : LoaderBase<AppRef>
    {
        public AppRefLoader() : base("App", "Apps")
        {
        }

        protected override void createFromXml(XElement appXml, AppRef app)
        {
            app.Ref = appXml.GetString("Ref");
            app.Label = appXml.GetString("Label");
            app.Behavior = appXml.GetEnum("Behavior", AppRefBehavior.Install);
            app.AvailableIn = appXml.GetEnum("AvailableIn", AppRefAvailableIn.Default);

            var disabledWhenElement = appXml.Element("App.DisabledWhen");
            if (disabledWhenElement != null)
            {
                // The element is parsed first as a property collection and then as conditions.
                // Only the first condition is kept, so any further condition in the XML is dropped
                // on read.
                var conditionCollection = new ConditionCollection(new PropertyCollection(disabledWhenElement));
                if (conditionCollection.Count() > 0)
                {
                    app.DisabledWhen(conditionCollection.First());
                }
            }
        }

        protected override void createXml(AppRef app, XElement appXml)
        {
            appXml.SetValue("Ref", app.Ref);
            appXml.SetValue("Label", app.Label);
            appXml.SetValue("Behavior", app.Behavior, AppRefBehavior.Install);
            appXml.SetValue("AvailableIn", app.AvailableIn, AppRefAvailableIn.Default);

            // DisabledWhen() with no argument reads the condition, and the same call with an
            // argument sets it on read. Writing wraps the single condition in a collection named
            // App.DisabledWhen, so its XML uses the element name the reader looks for.
            if(app.DisabledWhen() != null)
            {
                var conditionCollection = new ConditionCollection("App.DisabledWhen");
                conditionCollection.Add(app.DisabledWhen());
                var disabledWhenXml = conditionCollection.Properties.CreateXml();
                appXml.Add(disabledWhenXml);
            }
        }
    }
}
