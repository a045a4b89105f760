/*
 * Describes a portable view: its name, label, report, fully qualified report name, entity
 * definition and entity path. Each is a string under its own key in the property data, and the
 * fluent setters return the object for chaining. PortableViewInfoCollection holds such views under
 * a collection name chosen by the caller. It wraps each stored entry through
 * createPortableViewInfo.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.view
{
    public class PortableViewInfo : Propertied
    {
        public string Report()
        {
            return Properties.String(Names.Report);
        }

        public PortableViewInfo Report(string report)
        {
            Properties.String(Names.Report, report);

            return this;
        }

        public string ReportFQN()
        {
            // Stored separately from Report; setting one does not fill in the other.
            return Properties.String(Names.ReportFQN);
        }

        public PortableViewInfo ReportFQN(string reportFQN)
        {
            Properties.String(Names.ReportFQN, reportFQN);

            return this;
        }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public PortableViewInfo Label(string label)
        {
            Properties.String(Names.Label, label);

            return this;
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public PortableViewInfo Name(string name)
        {
            Properties.String(Names.Name, name);

            return this;
        }

        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public PortableViewInfo EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);

            return this;
        }

        public string EntityPath()
        {
            return Properties.String(Names.EntityPath);
        }

        public PortableViewInfo EntityPath(string path)
        {
            Properties.String(Names.EntityPath, path);

            return this;
        }

        /// <summary>
        /// New instances are rooted under the "PortableViewInfo" name.
        /// </summary>
        public PortableViewInfo() : base(Names.PortableViewInfo) { }

        public PortableViewInfo(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string PortableViewInfo = "PortableViewInfo";
            public const string Name = "Name";
            public const string Report = "Report";
            public const string Label = "Label";
            public const string ReportFQN = "ReportFQN";
            public const string EntityDef = "EntityDef";
            public const string EntityPath = "EntityPath";
        }
    }

   

    public class PortableViewInfoCollection : PropertiedCollection<PortableViewInfo>
    {
        /// <summary>
        /// The caller supplies the collection name; the class does not fix one.
        /// </summary>
        public PortableViewInfoCollection(string collectionName) : base(collectionName, createPortableViewInfo) { }

        public PortableViewInfoCollection(PropertyCollection properties) : base(properties, createPortableViewInfo) { }

        /// <summary>
        /// The base collection uses this factory to wrap each stored child property collection.
        /// </summary>
        private static PortableViewInfo createPortableViewInfo(PropertyCollection properties)
        {
            return new PortableViewInfo(properties);
        }
    }
}
