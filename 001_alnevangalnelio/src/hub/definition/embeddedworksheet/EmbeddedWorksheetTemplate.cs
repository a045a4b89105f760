/*
 * Stores three path strings for a worksheet template, TypePath, NamePath and FilePath, as plain
 * entries on a node named "EmbeddedWorksheetTemplate". Each setter returns the template so calls
 * can be chained, and no nested objects are cached.
 */
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.embeddedworksheet
{
    public class EmbeddedWorksheetTemplate : Propertied
    {
        public EmbeddedWorksheetTemplate() : base(nameof(EmbeddedWorksheetTemplate)) { }

        public EmbeddedWorksheetTemplate(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Each getter returns exactly what the matching setter stored, and nothing is parsed or
        /// checked here.
        /// </summary>
        [Bindable(true)]
        public string TypePath()
        {
            return Properties.String(nameof(TypePath));
        }

        public EmbeddedWorksheetTemplate TypePath(string path)
        {
            Properties.String(nameof(TypePath), path);
            return this;
        }

        [Bindable(true)]
        public string NamePath()
        {
            return Properties.String(nameof(NamePath));
        }

        public EmbeddedWorksheetTemplate NamePath(string path)
        {
            Properties.String(nameof(NamePath), path);
            return this;
        }

        [Bindable(true)]
        public string FilePath()
        {
            return Properties.String(nameof(FilePath));
        }

        public EmbeddedWorksheetTemplate FilePath(string path)
        {
            Properties.String(nameof(FilePath), path);
            return this;
        }
    }
}
