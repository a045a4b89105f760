/*
 * Carries the settings of an auto-process directive entry in its property collection. These are an
 * entity flow instance and an entity flow state, each stored as an XML string, plus a target app
 * list id, a domain share id and a target application name. Each getter and setter pair reads or
 * writes one named property. The flow getters parse the stored XML back into objects through their
 * loaders, and the setters return the entry so calls can be chained.
 */
using alnevan.galnelio.hub.bindingSource;
using alnevan.galnelio.property;
using System.Xml.Linq;
using System;
using alnevan.galnelio.entityflow;
using alnevan.galnelio.entityflow.loader;

namespace alnevan.galnelio.hub.directive
{
    public class AutoProcessEntry : EntryOf<AutoProcessEntry>
    {
        internal static class Names
        {
            public const string AutoProcess = "AutoProcess";
        }

        public AutoProcessEntry() : base(Names.AutoProcess)
        {
            
        }

        public AutoProcessEntry(PropertyCollection properties) : base(properties)
        {
            
        }        

        /// <summary>
        /// Returns null when the property is unset or empty. Otherwise the stored text is parsed as
        /// XML and rebuilt by the loader, so each call yields a new object, and malformed text
        /// makes XElement.Parse throw.
        /// </summary>
        public EntityFlowInstance EntityFlowInstance()
        {
            var entityFlowXml = Properties.String("EntityFlowInstance");
            if (string.IsNullOrEmpty(entityFlowXml))
            {
                return null;
            }
            return new EntityFlowInstanceLoader().CreateFromXml(XElement.Parse(entityFlowXml));
        }

        /// <summary>
        ///     Sets the XmlDefintion with the Instance 
        /// </summary>
        /// <param name="entityFlowInstance"></param>
        /// <returns></returns>
        public AutoProcessEntry EntityFlowInstance(EntityFlowInstance entityFlowInstance)
        {
            // A null instance clears the property by writing null, and the getter then reports
            // null.
            if (entityFlowInstance == null)
            {
                Properties.String("EntityFlowInstance", null);
            }
            else
            {
                var loader = new EntityFlowInstanceLoader();

                // The instance is serialized by the same loader type the getter uses to read it
                // back, so the stored XML keeps the shape CreateFromXml accepts.
                var xml = loader.CreateXml(entityFlowInstance);

                Properties.String("EntityFlowInstance", xml.ToString());
            }
            return this;
        }   

        public long? TargetAppListId()
        {
            return Properties.LongOrDefault("TargetAppListId");
        }

        public AutoProcessEntry TargetAppListId(long? targetAppListId)
        {
            Properties.Long("TargetAppListId", targetAppListId);
            return this;
        }

        public string DomainShareId()
        {
            return Properties.String("DomainShareId");
        }

        public AutoProcessEntry DomainShareId(string domainShareId)
        {
            Properties.String("DomainShareId", domainShareId);
            return this;
        }

        public string TargetApplicationName()
        {
            return Properties.String("TargetApplicationName");
        }

        public AutoProcessEntry TargetApplicationName(string targetApplicationName)
        {
            Properties.String("TargetApplicationName", targetApplicationName);
            return this;
        }

        /// <summary>
        /// Works like the instance getter: empty or unset text yields null, and anything else is
        /// parsed as XML and loaded into a new state object.
        /// </summary>
        public EntityFlowState EntityFlowState()
        {
            var entityFlowState = Properties.String("EntityFlowState");
            if (string.IsNullOrEmpty(entityFlowState))
            {
                return null;
            }
            return new EntityFlowStateLoader().CreateFromXml(XElement.Parse(entityFlowState));
        }

        public AutoProcessEntry EntityFlowState(EntityFlowState entityFlowState)
        {
            if (entityFlowState == null)
            {
                Properties.String("EntityFlowState", null);
            }
            else
            {
                var loader = new EntityFlowStateLoader();

                var xml = loader.CreateXml(entityFlowState);

                Properties.String("EntityFlowState", xml.ToString());
            }
            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }
    }
}
