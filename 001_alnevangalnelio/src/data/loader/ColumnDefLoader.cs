using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
    public class ColumnDefLoader
    {
        /// <summary>
        /// Each field is read as a child element through the GetElementString helper.
        /// </summary>
        public ColumnDef CreateFromXml(XElement columndDefXml)
        {
            ColumnDef result = new ColumnDef
                {
                    Name = columndDefXml.GetElementString("Name"),
                    EntityDef = columndDefXml.GetElementString("EntityDef"),
                    Attribute = columndDefXml.GetElementString("Attribute"),
                    Label = columndDefXml.GetElementString("Label")
                };
            return result;
        }


        /// <summary>
        /// Writes the fields as attributes, while CreateFromXml reads child elements, so output
        /// from this method does not feed straight back into CreateFromXml. XAttribute throws on a
        /// null value, so all four properties must be set.
        /// </summary>
        public XElement CreateXml(ColumnDef columnDef)
        {
            return new XElement("ColumnDef",
                new XAttribute("Name", columnDef.Name),
                new XAttribute("EntityDef", columnDef.EntityDef),
                new XAttribute("Attribute", columnDef.Attribute),
                new XAttribute("Label", columnDef.Label));
        }

        /// <summary>
        /// The wrapper element is also named "ColumnDef", so its children share the same name as
        /// the wrapper.
        /// </summary>
        public XElement CreateListXml(IEnumerable<ColumnDef> columnDefs)
        {
            return new XElement("ColumnDef", columnDefs.Select(CreateXml));
        }

    }
}
