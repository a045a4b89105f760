/*
 * Wraps one annotation's XML element and exposes its child elements as typed, read-write
 * properties. Every getter looks up a named child of BaxXML and converts its text, giving -1 or
 * null when the child is absent or cannot be parsed. Every setter updates that child in place or
 * appends a new one, so edits go straight into the element with no separate save step here. Group
 * annotations nest further annotations under a GroupChildren element, which Children reads and
 * AddChild creates on first use.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;


namespace alnevan.galnelio.pdf.fdfReading.Bax
{
    internal class BaxAnnotation : BaxObject
    {

        /// <summary>
        /// Element names looked up under BaxXML; both ID and Id exist because the Id getter accepts
        /// either spelling.
        /// </summary>
        public static class Names
        {
            public const string Annotation = "Annotation";
            public const string CreationDate = "CreationDate";
            public const string ModDate = "ModDate";
            public const string Page = "Page";
            public const string Index = "Index";
            public const string Contents = "Contents";
            public const string Color = "Color";
            public const string Type = "Type";
            public const string Author = "Author";
            public const string Id = "Id";
            public const string ID = "ID";
            public const string Subject = "Subject";
            public const string Raw = "Raw";
            public const string Parent = "Parent";
            public const string GroupChildren = "GroupChildren";
        }


        /// <summary>
        /// The element is handed to the base class, and the properties below read and write it
        /// through BaxXML.
        /// </summary>
        public BaxAnnotation(XElement baxResource) : base(baxResource) { }

        private string _decodedRaw;

        /// <summary>
        /// Returns -1 when the Page element is missing or its text is not an integer, so "3" gives
        /// 3 but "p3" gives -1. The setter never removes the element; it either overwrites it or
        /// appends it.
        /// </summary>
        public int Page
        {
            get
            {
                string xmlValue = BaxXML.Element(Names.Page)?.Value;
                if (xmlValue != null && int.TryParse(xmlValue, out int ret))
                    return ret;

                return -1;
            }
            set
            {
                XElement page = BaxXML.Element(Names.Page);
                if (page != null)
                    page.SetValue(value);
                else
                    BaxXML.Add(new XElement(Names.Page, value));
            }
        }

        /// <summary>
        /// Null means there is no parsable CreationDate element. Setting null removes an existing
        /// element and does nothing when none exists; a non-null value overwrites the first
        /// CreationDate child or appends one.
        /// </summary>
        public DateTime? Created
        {
            get
            {
                string xmlValue = BaxXML.Element(Names.CreationDate)?.Value;
                if (xmlValue != null && DateTime.TryParse(xmlValue, out DateTime ret))
                    return ret;

                return null;
            }
            set
            {
                XElement valableElement = BaxXML.Element(Names.CreationDate);
                if (valableElement != null) {

                    if (value == null)
                        valableElement.Remove();
                    else
                        valableElement.SetValue((DateTime)value);
                }
                else if(value != null) {

                    BaxXML.Add(new XElement(Names.CreationDate, (DateTime)value));
                }
            }
        }

        /// <summary>
        /// Same rules as Created, applied to the ModDate element.
        /// </summary>
        public DateTime? ModDate
        {
            get
            {
                string xmlValue = BaxXML.Element(Names.ModDate)?.Value;
                if (xmlValue != null && DateTime.TryParse(xmlValue, out DateTime ret))
                    return ret;

                return null;
            }
            set
            {
                XElement valableElement = BaxXML.Element(Names.ModDate);
                if (valableElement != null)
                {

                    if (value == null)
                        valableElement.Remove();
                    else
                        valableElement.SetValue((DateTime)value);
                }
                else if (value != null )
                {
                    BaxXML.Add(new XElement(Names.ModDate, (DateTime)value));
                }
            }
        }

        /// <summary>
        /// Returns null when no Contents element exists; an element that is present but empty
        /// yields an empty string.
        /// </summary>
        public string Contents
        {
            get { return BaxXML.Element(Names.Contents)?.Value; }
            set
            {
                XElement contents = BaxXML.Element(Names.Contents);
                if (contents != null)
                    contents.SetValue(value);
                else
                {
                    BaxXML.Add(new XElement(Names.Contents, value));
                }
            }
        }
        public string Author
        {
            get { return BaxXML.Element(Names.Author)?.Value; }
            set
            {
                XElement author = BaxXML.Element(Names.Author);
                if (author != null)
                    author.SetValue(value);
                else
                {
                    BaxXML.Add(new XElement(Names.Author, value));
                }
            }
        }
        public string Color
        {
            get { return BaxXML.Element(Names.Color)?.Value; }
            set
            {
                XElement color = BaxXML.Element(Names.Color);
                if (color != null)
                    color.SetValue(value);
                else
                {
                    BaxXML.Add(new XElement(Names.Color, value));
                }
            }
        }
        /// <summary>
        /// Backed by the Type element.
        /// </summary>
        public string AnnotationType
        {
            get { return BaxXML.Element(Names.Type)?.Value; }
            set
            {
                XElement type = BaxXML.Element(Names.Type);
                if (type != null)
                    type.SetValue(value);
                else
                {
                    BaxXML.Add(new XElement(Names.Type, value));
                }
            }
        }
        /// <summary>
        /// Tries the upper-case ID element first and falls back to Id only when ID is absent. An
        /// empty ID element therefore returns an empty string rather than the Id value, and null
        /// comes back only when neither exists. There is no setter.
        /// </summary>
        public override string Id
        {
            get { 
                string  ret = BaxXML.Element(Names.ID)?.Value; //There is an inconsistency on case
                if(ret == null)
                {
                    XElement lowerIdElement = BaxXML.Element(Names.Id);
                    if (lowerIdElement == null)
                        return null;
                    ret = lowerIdElement.Value;
                }
                return ret;
            }            
        }
        /// <summary>
        /// Returns null when no Parent element exists; the setter overwrites or appends like the
        /// other string properties.
        /// </summary>
        public string Parent
        {
            get { return BaxXML.Element(Names.Parent)?.Value; }
            set
            {
                XElement parent = BaxXML.Element(Names.Parent);
                if (parent != null)
                    parent.SetValue(value);
                else
                {
                    BaxXML.Add(new XElement(Names.Parent, value));
                }
            }
        }
        /// <summary>
        /// Works like Page: -1 signals a missing or non-integer Index element.
        /// </summary>
        public int Index
        {
            get {
                string xmlValue = BaxXML.Element(Names.Index)?.Value;
                if (xmlValue != null && int.TryParse(xmlValue, out int ret))
                    return ret;

                return-1;
            }
            set
            {
                XElement page = BaxXML.Element(Names.Index);
                if (page != null)
                    page.SetValue(value);
                else
                    BaxXML.Add(new XElement(Names.Index, value));
            }
        }
        public string Subject
        {
            get { return BaxXML.Element(Names.Subject)?.Value; }
            set
            {
                XElement subject = BaxXML.Element(Names.Subject);
                if (subject != null)
                    subject.SetValue(value);
                else
                {
                    BaxXML.Add(new XElement(Names.Subject, value));
                }
            }
        }

        /// <summary>
        /// Lazily yields a new wrapper for each Child element under GroupChildren, repeating the
        /// lookup on every enumeration. Elements with other names are skipped, and a missing
        /// GroupChildren element gives an empty sequence.
        /// </summary>
        public IEnumerable<BaxAnnotation> Children
        {
            get
            {
                XElement groupChildren = BaxXML.Element("GroupChildren");
                if (groupChildren != null)
                {
                    foreach (XElement child in groupChildren.Elements("Child"))
                    {
                        yield return new BaxAnnotation(child);
                    }
                }
            }
        }
        /// <summary>
        /// Creates the GroupChildren container on the first call and appends to it afterwards. The
        /// child's own element is added as it is, so it keeps whatever element name it already has.
        /// </summary>
        public void AddChild(BaxAnnotation annotation)
        {
            XElement groupChildren = BaxXML.Element("GroupChildren");
            if(groupChildren == null)
            {
                BaxXML.Add(new XElement("GroupChildren", annotation.BaxXML));
            }
            else
            {
                groupChildren.Add(annotation.BaxXML);
            }
        }


    }
}
