/*
 * Template is a property-backed entry with Name and Label strings, exposed as getter/setter pairs
 * that return this for chaining; EmbeddedWorksheet keeps these entries in its Templates
 * collection.
 */
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.feature.embeddedworksheet
{
    public class Template : Propertied
    {
        public Template()
            :base("Template")
        {
        }

        public Template(PropertyCollection properties)
            : base(properties)
        {
        }

        #region Builder
        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        /// <summary>
        /// Stores the name under the "Name" property key.
        /// </summary>
        public Template Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public string Label()
        {
            return Properties.String("Label");
        }

        public Template Label(string label)
        {
            Properties.String("Label", label);
            return this;
        }
        #endregion
    }
}
