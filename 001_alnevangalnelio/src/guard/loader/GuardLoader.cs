/*
 * Converts a Guard to and from its xml element, letting the base loader handle the shared resource
 * fields before the guard's own ones. Reading always sets EntityDef and Operation, but touches
 * Where and Error only when their child elements exist. Writing emits Where only when it has
 * entries and Error only when it is set. As a result, a Guard with an empty Where list, once
 * written and loaded into a new Guard(), ends up with Where null.
 */
using System.Xml.Linq;
using alnevan.galnelio.condition;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.message;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using alnevan.galnelio.appresource;

namespace alnevan.galnelio.guard.loader
{
    /// <summary>
    /// Creates a Guard object from its xml representation.
    /// </summary>
    public class GuardLoader : AppResourceLoaderBase<Guard>
    {
        /// <summary>
        /// Constructs the service object.
        /// </summary>
        public GuardLoader() : this(null)
        {
        }

        /// <summary>
        /// Constructs the service object.
        /// </summary>
        public GuardLoader(SessionInstance session) : base(GuardXml.Guard, GuardXml.Guards, session)
        {
        }

        /// <summary>
        /// Customize the loading of resource data from xml.
        /// </summary>
        protected override void createFromXml(XElement guardXml, Guard guard)
        {
            // Shared resource fields come from the base loader, and the guard's own fields follow.
            base.createFromXml(guardXml, guard);
            // Update is the default value handed to the parser together with the Operation text.
            guard.Operation = EnumHelper<GuardOperation>.Parse(guardXml.GetString(GuardXml.Operation), GuardOperation.Update);
            guard.EntityDef = guardXml.GetString(GuardXml.EntityDef);

            // With no Where element, the guard keeps whatever Where it already had.
            if (guardXml.Element(GuardXml.Where) != null)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                guard.Where = conditionalLoader.CreateListFromXml(guardXml.Element(GuardXml.Where), false);
            }

            if (guardXml.Element(GuardXml.Error) != null)
            {
                // A new ErrorMessage is made only when an Error element exists, and Caption and
                // Detail are each read as child values of it.
                guard.Error = new ErrorMessage();
                XElement errorXml = guardXml.Element(GuardXml.Error);
                guard.Error.Caption = errorXml.GetString(GuardXml.Caption);
                guard.Error.Detail = errorXml.GetString(GuardXml.Detail);
            }
        }

        /// <summary>
        /// Customize the creation of xml from the resource data.
        /// </summary>
        protected override void createXml(Guard guard, XElement guardXml)
        {
            base.createXml(guard, guardXml);
            guardXml.SetValue(GuardXml.EntityDef, guard.EntityDef);
            // Operation is written as text through EnumHelper, the counterpart of the parse done
            // on load.
            guardXml.SetValue(GuardXml.Operation, EnumHelper<GuardOperation>.ToString(guard.Operation));

            // A null or empty Where list writes no Where element at all.
            if (guard.Where != null && guard.Where.Count > 0)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                guardXml.Add(conditionalLoader.CreateXmlFromList(guard.Where, GuardXml.Where));
            }

            if (guard.Error != null)
            {
                XElement errorXml = new XElement("Error");
                errorXml.SetValue(GuardXml.Caption, guard.Error.Caption);
                errorXml.SetValue(GuardXml.Detail, guard.Error.Detail);
                guardXml.Add(errorXml);
            }
        }
    }
}
