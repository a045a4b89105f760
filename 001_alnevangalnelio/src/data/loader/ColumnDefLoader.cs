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
        /// Writes the fields as child elements, the form CreateFromXml reads; a null property is
        /// written as an empty element.
        /// </summary>
        public XElement CreateXml(ColumnDef columnDef)
        {
            return new XElement("ColumnDef",
                new XElement("Name", columnDef.Name),
                new XElement("EntityDef", columnDef.EntityDef),
                new XElement("Attribute", columnDef.Attribute),
                new XElement("Label", columnDef.Label));
        }

        /// <summary>
        /// The wrapper element is named "ColumnDefs", the name readers look for, around one
        /// "ColumnDef" element per column.
        /// </summary>
        public XElement CreateListXml(IEnumerable<ColumnDef> columnDefs)
        {
            return new XElement("ColumnDefs", columnDefs.Select(CreateXml));
        }

    }
}
