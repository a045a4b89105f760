/*
 * Holds a tree of named settings that is read from XML and written back to it. It keeps string
 * values stored as attributes, named child nodes, an ordered list of unnamed child items, one raw
 * text value, and typed documents handled through a registry of loaders. The XML constructor walks
 * attributes and child nodes to fill these stores, and TryCreateXml writes them back in the shape
 * the constructor reads. Typed accessors convert values to and from strings in the simple store;
 * there are throwing getters, OrDefault getters, and setters that return the node for chaining.
 * Clone, Merge and MergeWith copy or combine trees, and AreEqual compares them by structure.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.data;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.dictionary;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entity.pack;
using alnevan.galnelio.report;
using alnevan.galnelio.report.loader;
using alnevan.galnelio.utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace alnevan.galnelio.property
{
    /// <summary>
    /// The node also acts as a list of its unnamed child items: Count, the indexer and the IList
    /// and ICollection members work only on _collection, while named values go through the typed
    /// accessors.
    /// </summary>
    public class PropertyCollection : IList<PropertyCollection>
	{
        public string PropertyName { get; protected set; }
        /// <summary>
        /// Named string values, written as attributes. A key may hold null, because setters store
        /// null to mean "omit on write", so the key still counts for Contains, HasProperty and
        /// IsEmpty.
        /// </summary>
        private IDictionary<string, string> _simple;
        /// <summary>
        /// Named child nodes. The dictionary key and the child's own PropertyName can differ, and
        /// writing uses the child's PropertyName to build its element name.
        /// </summary>
        private IDictionary<string, PropertyCollection> _complex;
        /// <summary>
        /// Unnamed child items kept in order; they are read from, and written as, child elements
        /// whose names contain no dot.
        /// </summary>
        private List<PropertyCollection> _collection;
        /// <summary>
        /// Documents stored under names ending in Xml. The list is created lazily, so null means
        /// none were read or set; an entry is read, copied and written only when a handler is
        /// registered under that exact name.
        /// </summary>
        private List<Tuple<string, AppResourceBase>> _xml;
        /// <summary>
        /// One leaf text value and the element name it came from. When the name is set, the text is
        /// written back as a child element; otherwise it is written as plain text.
        /// </summary>
        private string _rawProperty = null;
        private string _rawValue = null;
        /// <summary>
        /// Filled only when element structure is kept. Each comment is keyed, by reference, to the
        /// node read just before it (this node when none has been read yet) and is written right
        /// after that node.
        /// </summary>
        private MultiValueDictionary<PropertyCollection, string> _comments;

        public int Count { get { return _collection.Count; } }
        /// <summary>
        /// Counts only simple, named and list entries, so a node holding just a raw value or
        /// documents still reports empty.
        /// </summary>
        public bool IsEmpty { get { return elementCount() <= 0; } }
        public bool IsReadOnly { get { return false; } }

        public PropertyCollection this[int index]
        {
            get { return _collection[index]; }
            set { _collection[index] = value; }
        }

        /// <summary>
        /// The slashes are escaped so they stay literal instead of becoming the culture's date
        /// separator.
        /// </summary>
        internal const string DateFormat = "MM\\/dd\\/yyyy";
        /// <summary>
        /// The round-trip pattern, which keeps fractional seconds and any UTC marker or offset.
        /// </summary>
        internal const string DateTimeFormat = "o";
        // Simple format = value (value as attribute)
        // Complex format = value.value

        internal const string RawValueName = "RawValue";
        internal const string RawPropertyName = "RawPropertyName";

        /// <summary>
        /// When set, TryCreateXml returns a bare element for a node that wrote no content, instead
        /// of null.
        /// </summary>
        public bool IncludeIfEmpty { get; set; }

        /// <summary>
        /// Selects ordered dictionaries and turns on comment keeping; fixed at construction.
        /// </summary>
        private bool _maintainElementStructure { get; set; }

        /// <summary>
        /// When set, leaf text becomes this node's raw value, and child elements that start with
        /// text are read as list items rather than as the raw property.
        /// </summary>
        private bool _shouldProcessLeafText { get; set; }

        /// <summary>
        /// Maps exact element names to the reader, writer and copier for each document type. The
        /// static constructor fills it once and every instance shares it.
        /// </summary>
        private static Dictionary<string, PropertiedXmlHandler> _propertiedXmlHandlers;
        /// <summary>
        /// Builds an empty node with the default structure setting and hands its live stores to the
        /// initializer, which fills them and returns the name.
        /// </summary>
        internal static PropertyCollection Initialize(Func<IDictionary<string, string>, IDictionary<string, PropertyCollection>, List<PropertyCollection>, string> initializer)
        {
            var retval = new PropertyCollection();
            var x = initializer(retval._simple, retval._complex, retval._collection);
            retval.PropertyName = x;
            return retval;
        }

        /// <summary>
        /// Works like the other overload, but the returned values also set the raw property name
        /// and the raw value.
        /// </summary>
        internal static PropertyCollection Initialize(Func<IDictionary<string, string>, IDictionary<string, PropertyCollection>, List<PropertyCollection>, PropertiedCollectionInitValues> initializer)
        {
            var retval = new PropertyCollection();
            var x = initializer(retval._simple, retval._complex, retval._collection);
            retval.PropertyName = x.PropertyName;
            retval._rawProperty = x.RawPropertyName;
            retval._rawValue = x.RawValue;
            return retval;
        }
        
        private PropertyCollection()
            : this(default(bool?))
        {
        }

        /// <summary>
        /// A null argument falls back to the global setting. Ordered dictionaries keep insertion
        /// order, so written XML lists keys in the order they were read or set; plain dictionaries
        /// give no such order.
        /// </summary>
        private PropertyCollection(bool? maintainElementStructure = null)
        {
            _maintainElementStructure = maintainElementStructure ?? PropertiedSettings.MaintainElementStructure;
            if (_maintainElementStructure)
            {
                _simple = new dictionary.OrderedDictionary<string, string>();
                _complex = new dictionary.OrderedDictionary<string, PropertyCollection>();
            }
            else
            {
                _simple = new Dictionary<string, string>();
                _complex = new Dictionary<string, PropertyCollection>();
            }
            _collection = new List<PropertyCollection>();
        }

        public PropertyCollection(string name) : this()
        {
            PropertyName = name;
        }

        /// <summary>
        /// Reads one element recursively. Attributes become simple values, or values of a named
        /// child when they contain a dot; dotted elements become named children or values; undotted
        /// elements become list items or the raw value; names ending in Xml become documents. The
        /// structure and leaf-text options are passed on to every child.
        /// </summary>
        public PropertyCollection(XElement propertyCollectionXml, string propertyName = "", bool? maintainElementOrder = null, bool? shouldProcessLeafText = null)
            : this(maintainElementOrder)
        {
            _shouldProcessLeafText = shouldProcessLeafText ?? false;

            // An explicit name wins, which lets a dotted element be stored under the part after
            // the dot.
            var name = string.IsNullOrEmpty(propertyName) ? propertyCollectionXml.Name.LocalName : propertyName;
            PropertyName = name;

            // Pull out the simple properties first.
            foreach (XAttribute att in propertyCollectionXml.Attributes())
            {
                var attName = att.Name.LocalName;
                int pos = attName.IndexOf(".");
                // A dotted attribute belongs to a named child. For example, Font.Size="12" creates
                // or reuses child Font and sets its Size to "12". Only the first dot splits, so
                // A.B.C gives child A the key B.C.
                if (pos > -1)
                {
                    var nm = attName.Substring(0, pos);
                    var rest = attName.Substring(pos + 1);
                    PropertyCollection pc = null;

                    if (!_complex.TryGetValue(nm, out pc))
                    {
                        pc = new PropertyCollection(nm);
                        _complex[nm] = pc;
                    }

                    pc.String(rest, att.Value);
                }
                else
                {
                    _simple[att.Name.LocalName] = att.Value;
                }
            }

            // Tracks the last node read so that a following comment can be attached to it. It
            // starts at this node, so leading comments attach to the parent; raw-text, simple and
            // document elements do not move it.
            PropertyCollection lastHit = this;
            // And the complex properties.
            foreach (var node in propertyCollectionXml.Nodes())
            {
                XElement el = node as XElement;
                if (el != null)
                {
                    var nodeName = el.Name.LocalName;
                    // Names ending in Xml are treated as documents. A name with no registered
                    // handler is dropped and kept in no other store, so it is gone after writing
                    // back.
                    if (nodeName.EndsWith("Xml"))
                    {
                        if (_xml == null)
                        {
                            _xml = new List<Tuple<string, AppResourceBase>>();
                        }
                        PropertiedXmlHandler handler;
                        if (_propertiedXmlHandlers.TryGetValue(nodeName, out handler))
                        {
                            var appResourceLoader = handler as AppResourceLoaderHandler;
                            if (appResourceLoader != null)
                            {
                                // The handler's reader builds the typed document, and the name is
                                // kept so the same handler can write and copy it later.
                                _xml.Add(Tuple.Create(nodeName, appResourceLoader.Read(el) as AppResourceBase));
                            }
                        }
                    }
                    else
                    {
                        // A dotted element is a named child or value stored under the part after
                        // the first dot; the prefix before the dot is not checked against this
                        // node's name.
                        int pos = nodeName.IndexOf(".");
                        if (pos > 0)
                        {
                            nodeName = nodeName.Substring(pos + 1);
                            // Attributes, child elements or blank text make a named child;
                            // otherwise the text becomes a simple value. For example,
                            // <P.Title>Hi</P.Title> sets Title to "Hi", while <P.Font Size="12"/>
                            // becomes child Font.
                            if (el.HasAttributes || el.HasElements || string.IsNullOrWhiteSpace(el.Value))
                            {
                                var pc = new PropertyCollection(el, nodeName, maintainElementOrder, shouldProcessLeafText);
                                _complex[pc.PropertyName] = pc;
                                lastHit = pc;
                            }
                            else
                            {
                                // Stored as a plain value, so on write it comes back as an
                                // attribute on this node rather than as an element.
                                _simple[nodeName] = el.Value;
                            }
                        }
                        else
                        {
                            // Without leaf-text processing, an undotted element that starts with
                            // text is read as the raw value, and a later such element replaces an
                            // earlier one. Otherwise the element becomes a list item.
                            if (el.FirstNode?.NodeType == XmlNodeType.Text && !_shouldProcessLeafText)
                            {
                                // it's a text node?
                                _rawProperty = nodeName;
                                // ToString gives the text still escaped, so it is decoded to get
                                // the plain value back. For example, "a &amp; b" becomes "a & b".
                                _rawValue = WebUtility.HtmlDecode(el.FirstNode.ToString());
                            }
                            else
                            {
                                // No name is passed, so the item keeps the element's own name,
                                // which CreateXml writes back as the item element.
                                var pc = new PropertyCollection(el, maintainElementOrder: maintainElementOrder, shouldProcessLeafText: shouldProcessLeafText);
                                _collection.Add(pc);
                                lastHit = pc;
                            }
                        }
                    }
                }
                else
                {
                    // Comments are kept only in structure mode, and the continue skips the text
                    // check below.
                    if (_maintainElementStructure)
                    {
                        var comment = node as XComment;
                        if (comment != null)
                        {
                            if (_comments == null)
                            {
                                _comments = new MultiValueDictionary<PropertyCollection, string>();
                            }
                            // Several comments after one node are all kept under that node.
                            _comments.Add(lastHit, comment.Value);
                            continue;
                        }
                    }

                    // With leaf-text processing, each text node overwrites the raw value, so the
                    // last one wins. _rawProperty is left unset, so the value is written back as
                    // text.
                    if (_shouldProcessLeafText)
                    {
                        var text = node as XText;
                        if (text != null)
                        {
                            _rawValue = WebUtility.HtmlDecode(text.Value);
                        }
                    }
                }
            }
        }

        // Clone
        public PropertyCollection(PropertyCollection propertyCollection)
            : this(propertyCollection, propertyCollection.PropertyName)
        {
        }

        private class OrderedXNode
        {
            public long Order { get; private set; }
            public XNode Node { get; private set; }

            public OrderedXNode(long order, XNode node)
            {
                Order = order;
                Node = node;
            }
        }

        /// <summary>
        /// Deep-copies simple values, named children, list items and documents, and copies the raw
        /// strings. The new node uses the default structure setting rather than the source's.
        /// </summary>
        public PropertyCollection(PropertyCollection propertyCollection, string propertyName)
            : this()
        {
            PropertyName = propertyName;
            foreach (var key in propertyCollection._simple.Keys)
            {
                string val = propertyCollection._simple[key];
                _simple[key] = val;
            }

            _rawProperty = propertyCollection.RawProperty();
            _rawValue = propertyCollection.RawValue();

            foreach (var key in propertyCollection._complex.Keys)
            {
                // Each named child is copied recursively and keeps its own PropertyName.
                var val = new PropertyCollection(propertyCollection._complex[key]);
                _complex[key] = val;
            }

            if (propertyCollection._collection != null)
            {
                _collection = new List<PropertyCollection>();
                foreach (var item in propertyCollection._collection)
                {
                    var pCollectionItem = new PropertyCollection(item);
                    _collection.Add(pCollectionItem);
                }
            }


            if (propertyCollection._xml != null)
            {
                _xml = new List<Tuple<string, AppResourceBase>>();

                foreach (var item in propertyCollection._xml)
                {
                    PropertiedXmlHandler handler;
                    // Each document is copied through its handler, which writes it to XML and
                    // reads it back into a new object. Entries with no registered handler are not
                    // carried over.
                    if (_propertiedXmlHandlers.TryGetValue(item.Item1, out handler))
                    {
                        var appResourceLoader = handler as AppResourceLoaderHandler;
                        if (appResourceLoader != null)
                        {
                            _xml.Add(Tuple.Create(item.Item1, appResourceLoader.Copy(item.Item2) as AppResourceBase));
                        }
                    }
                }
            }
        }

        public void Lock()
        {
        }

        /// <summary>
        /// The inspector receives the live stores, so any change it makes stays in this node.
        /// </summary>
        public void Inspect(Action<IDictionary<string, string>, IDictionary<string, PropertyCollection>, List<PropertyCollection>> inspector)
        {
            inspector(_simple, _complex, _collection);
        }

        public XElement CreateXml()
        {
            return CreateXml("");
        }

        /// <summary>
        /// Falls back to a bare element when TryCreateXml writes nothing, so a node with a name
        /// always yields an element; only an empty name gives null.
        /// </summary>
        public XElement CreateXml(string prefix)
        {
            XElement ret;
            TryCreateXml(prefix, out ret);
            if(ret == null)
            {
                var name = string.IsNullOrEmpty(prefix) ? PropertyName : prefix + "." + PropertyName;
                if (!string.IsNullOrEmpty(name))
                {
                    ret = new XElement(name);
                }
            }
            return ret;
        }

        /// <summary>
        /// Builds the element for this node, named prefix.PropertyName. Content is written in this
        /// order: attributes, comments attached to this node, named children each followed by their
        /// comments, list items each followed by theirs, the raw value, then documents. Returns
        /// false with a null element when nothing was written and IncludeIfEmpty is off.
        /// </summary>
        public bool TryCreateXml(string prefix, out XElement element)
        {
            string propertyName;
            if (!string.IsNullOrEmpty(prefix))
            {
                // A name that already carries the prefix is kept as is, so a child named
                // Style.Font under Style is written as Style.Font, not Style.Style.Font.
                propertyName = PropertyName.StartsWith(prefix + ".") ? PropertyName : prefix + "." + PropertyName;
            }
            else
            {
                propertyName = PropertyName;
            }

            if (string.IsNullOrEmpty(propertyName))
            {
                element = null;
                return false;
            }

            // Lazy creation lets the method tell whether any content was added, because
            // IsValueCreated stays false until the first write.
            var xel = new Lazy<XElement>(() => new XElement(propertyName));

            foreach (var key in _simple.Keys)
            {
                var val = _simple[key];
                // Null and empty values are skipped, so a key set to null disappears on write and
                // is absent after reading back.
                if (!string.IsNullOrEmpty(val))
                {
                    xel.Value.SetAttributeValue(key, val);
                }
            }

            // Comments keyed to this node are the ones read before any child element.
            if (_comments?.HasValues(this) ?? false)
            {
                foreach (var comment in _comments[this])
                {
                    xel.Value.Add(new XComment(comment));
                }
            }

            foreach (var key in _complex.Keys)
            {
                var child = _complex[key];
                // Mirrors the attribute reading in the XML constructor. A child with only simple
                // values and no list items, documents, raw value or non-empty children is written as
                // "key.name" attributes, so it reads back into the same child.
                if (child._simple.Count > 0 && child._collection.Count == 0 &&
                    (child._xml == null || child._xml.Count == 0) && string.IsNullOrEmpty(child._rawValue) &&
                    child._complex.All(c => c.Value.elementCount() == 0 && string.IsNullOrEmpty(c.Value._rawValue) &&
                        (c.Value._xml == null || c.Value._xml.Count == 0)))
                {
                    // A complex property holding only simple values is written as prefixed attributes.
                    var childSimple = child._simple;
                    // SetAttributeValue with a null value removes the attribute, so null child
                    // values are left out here as well.
                    for (int i = 0; i < childSimple.Keys.Count; i++)
                    {
                        var childKey = childSimple.Keys.ElementAt(i);
                        var childValue = childSimple[childKey];
                        // The dictionary key, not the child's PropertyName, forms the prefix; this
                        // matches how the reader names the child it creates.
                        var attName = key + "." + childKey;
                        xel.Value.SetAttributeValue(attName, childValue);
                    }
                }
                else
                {
                    XElement childXml;
                    // The child is written with this node's name as prefix, giving Parent.Child,
                    // which the reader turns back into a named child. An empty child returns false
                    // and is left out, though its comments are still written.
                    if (child.TryCreateXml(PropertyName, out childXml))
                    {
                        xel.Value.Add(childXml);
                    }
                }

                if (_comments?.HasValues(child) ?? false)
                {
                    foreach (var comment in _comments[child])
                    {
                        xel.Value.Add(new XComment(comment));
                    }
                }
            }

            if (_collection != null)
            {
                foreach (var item in _collection)
                {
                    // CreateXml is used rather than TryCreateXml, so an empty named item still
                    // appears as a bare element and the list length survives a round trip. A null
                    // result for an unnamed item is ignored by Add.
                    var itemXml = item.CreateXml();
                    xel.Value.Add(itemXml);
                    if (_comments?.HasValues(item) ?? false)
                    {
                        foreach (var comment in _comments[item])
                        {
                            xel.Value.Add(new XComment(comment));
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(_rawValue))
            {
                // A named raw value becomes a child element whose text is escaped by SetValue, and
                // the reader decodes it back. In leaf-text mode, or when no name is set, the value
                // is written as this node's own text.
                if (!string.IsNullOrEmpty(_rawProperty) && !_shouldProcessLeafText)
                {
                    var rawElement = new XElement(_rawProperty);
                    rawElement.SetValue(_rawValue);
                    xel.Value.Add(rawElement);
                }
                else
                {
                    xel.Value.Add(new XText(_rawValue));
                }
            }

            if (_xml != null)
            {
                foreach (var item in _xml)
                {
                    PropertiedXmlHandler handler;
                    if (_propertiedXmlHandlers.TryGetValue(item.Item1, out handler))
                    {
                        var appResourceLoader = handler as AppResourceLoaderHandler;
                        if (appResourceLoader != null)
                        {
                            // The handler writes the element under its registered name, so it
                            // reads back into the same entry.
                            xel.Value.Add(appResourceLoader.Write(item.Item2));
                        }
                    }
                }
            }

            // With IncludeIfEmpty set, reading xel.Value forces creation of the bare element.
            element = !IncludeIfEmpty && !xel.IsValueCreated ? null : xel.Value;
            return element != null;
        }

        private int elementCount()
        {
            return _simple.Count + _collection.Count + _complex.Count;
        }

        /// <summary>
        /// Compares the name, raw values, simple values by key, named children recursively by key,
        /// list items regardless of order, and documents by position. Comments and IncludeIfEmpty
        /// are not compared.
        /// </summary>
        public bool AreEqual(PropertyCollection properties)
        {
            if (properties == null || PropertyName != properties.PropertyName)
            {
                return false;
            }

            // Because the counts are checked first, the later loops only need to look one way:
            // with equal counts, finding every key of this node in the other means the key sets
            // match.
            if (_simple.Count != properties._simple.Count ||
                _rawProperty != properties._rawProperty ||
                _rawValue != properties._rawValue ||
                _complex.Count != properties._complex.Count ||
                _collection.Count != properties._collection.Count ||
                (_xml?.Count != properties._xml?.Count))
            {
                return false;
            }

            foreach (var key in _simple.Keys)
            {
                string val;
                if (!properties._simple.TryGetValue(key, out val) || _simple[key] != val)
                {
                    return false;
                }
            }

            foreach (var key in _complex.Keys)
            {
                PropertyCollection val;
                if (!properties._complex.TryGetValue(key, out val) || !_complex[key].AreEqual(val))
                {
                    return false;
                }
            }

            // Each matched item is removed from a working copy, so duplicates must match one for
            // one. For example, items [A, A] against [A, B]: the first A takes A, the second finds
            // only B, so the result is false.
            var cs = new List<PropertyCollection>(properties._collection);
            foreach (var child in _collection)
            {
                var match = cs.FirstOrDefault(c => child.AreEqual(c));
                if (match == null)
                {
                    return false;
                }
                else
                {
                    cs.Remove(match);
                }
            }

            // Documents are compared in stored order through the string form of each name and
            // document pair.
            if (_xml != null)
            {
                for (int i = 0; i < _xml.Count; i++)
                {
                    var thisItem = _xml[i];
                    var propertiesItem = properties._xml[i];
                    if (thisItem.ToString() != propertiesItem.ToString())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #region Special Property Types
        /// <summary>
        /// Registers the document types that can be read, written and copied. The keys are the
        /// exact element names the reader and writer recognize.
        /// </summary>
        static PropertyCollection()
        {
            _propertiedXmlHandlers = new Dictionary<string, PropertiedXmlHandler>();

            _propertiedXmlHandlers["LegacyDataSource.DataSourceXml"] = new AppResourceLoaderHandler<DataSource>("LegacyDataSource.DataSourceXml", new DataSourceLoader());
            _propertiedXmlHandlers["LegacyReport.ReportXml"] = new AppResourceLoaderHandler<report.Report>("LegacyReport.ReportXml", new ReportLoader());
            _propertiedXmlHandlers["ReportXml"] = new AppResourceLoaderHandler<XElementAppResource>("ReportXml", new XElementAppResourceLoader("ReportXml", "ReportXmls"));
        }

        /// <summary>
        /// Finds the first document whose stored name ends with the given name plus Xml. So
        /// "Report" matches "ReportXml" and also "LegacyReport.ReportXml", whichever is stored
        /// first. A stored document of a different type gives null.
        /// </summary>
        public T Xml<T>(string name) where T : AppResourceBase, new()
        {
            if(_xml == null)
            {
                return null;
            }

            var fullName = name.EndsWith("Xml") ? name : name + "Xml";
            var ret = _xml.FirstOrDefault(x => x.Item1.EndsWith(fullName))?.Item2;
            return ret as T;
        }

        /// <summary>
        /// Replaces a document with the same full name in place, keeping its position, or else
        /// appends it. For example, "Report" becomes "ReportXml", which matches a registered
        /// handler; a name with no handler is kept but never written or copied.
        /// </summary>
        public PropertyCollection Xml(string name, AppResourceBase xml)
        {
            var fullName = name.EndsWith("Xml") ? name : name + "Xml";
            if (_xml == null)
            {
                _xml = new List<Tuple<string, AppResourceBase>>();
            }

            for (int i = 0; i < _xml.Count; i++)
            {
                if(_xml[i].Item1 == fullName)
                {
                    _xml.RemoveAt(i);
                    _xml.Insert(i, Tuple.Create(fullName, xml));
                    return this;
                }
            }
            _xml.Add(Tuple.Create(fullName, xml));
            return this;
        }

        /// <summary>
        /// Reads both simple values as Base64 and passes the bytes to Packer.Unpack. Returns null
        /// when the strings value is missing or empty; otherwise the pack value must be valid
        /// Base64, or Convert.FromBase64String throws.
        /// </summary>
        public EntityData[] EntityDatas(string stringsName, string packName)
        {
            var stringsString = String(stringsName);
            var packString = String(packName);
            if (string.IsNullOrEmpty(stringsString))
            {
                return null;
            }

            var bytesPack = Convert.FromBase64String(packString);
            var bytesStrings = Convert.FromBase64String(stringsString);

            return Packer.Unpack(bytesPack, bytesStrings);
        }

        /// <summary>
        /// Packs the entities into two byte arrays and stores each as Base64 under its name. A null
        /// or empty argument sets both names to null, which leaves them out when written.
        /// </summary>
        public PropertyCollection EntityDatas(string stringsName, string packName, params EntityData[] entityDatas)
        {
            if (entityDatas != null && entityDatas.Length > 0)
            {
                Packer.Pack(entityDatas, out byte[] bytesPack, out byte[] bytesStrings);

                var base64Pack = Convert.ToBase64String(bytesPack);
                var base64Strings = Convert.ToBase64String(bytesStrings);

                String(stringsName, base64Strings);
                String(packName, base64Pack);
            }
            else
            {
                String(stringsName, null);
                String(packName, null);
            }

            return this;
        }
        #endregion Special Property Types

        #region Simple Items
        public bool HasSimpleProperties()
        {
            return _simple.Count > 0;
        }

        /// <summary>
        /// Returns the live key set of simple values only; named children and list items are not
        /// included.
        /// </summary>
        public IEnumerable<string> GetProperties()
        {
            return _simple.Keys;
        }

        public enum PropertyMatchType
        {
            StartsWith,
            EndsWith,
            Contains,
            Equals
        }

        /// <summary>
        /// Matches only simple value names. StartsWith and EndsWith use culture-sensitive
        /// comparison, while Contains and Equals compare ordinally.
        /// </summary>
        public bool HasProperty(string pattern, PropertyMatchType matchType = PropertyMatchType.StartsWith)
        {
            switch (matchType)
            {
                case PropertyMatchType.StartsWith:
                    return _simple.Keys.Where(k => k.StartsWith(pattern)).Any();
                case PropertyMatchType.EndsWith:
                    return _simple.Keys.Where(k => k.EndsWith(pattern)).Any();
                case PropertyMatchType.Contains:
                    return _simple.Keys.Where(k => k.Contains(pattern)).Any();
                case PropertyMatchType.Equals:
                    return _simple.Keys.Where(k => k.Equals(pattern)).Any();
                default:
                    return false;
            }
        }

        /// <summary>
        /// The filter is lazy, so it runs over the live keys when enumerated, and changes made
        /// before enumerating affect the result.
        /// </summary>
        public IEnumerable<string> GetMatchingPropertyNames(string pattern, PropertyMatchType matchType = PropertyMatchType.StartsWith)
        {
            switch (matchType)
            {
                case PropertyMatchType.StartsWith:
                    return _simple.Keys.Where(k => k.StartsWith(pattern));
                case PropertyMatchType.EndsWith:
                    return _simple.Keys.Where(k => k.EndsWith(pattern));
                case PropertyMatchType.Contains:
                    return _simple.Keys.Where(k => k.Contains(pattern));
                case PropertyMatchType.Equals:
                    return _simple.Keys.Where(k => k.Equals(pattern));
                default:
                    return Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// Returns null both when the name is missing and when it holds null.
        /// </summary>
        public string String(string name) 
		{ 
			string ret;
			_simple.TryGetValue(name, out ret);
			return ret;
		}

		/// <summary>
		/// Overwrites any earlier value. Null keeps the key but leaves it out when written.
		/// </summary>
		public PropertyCollection String(string name, string value) 
		{
			_simple[name] = value;
			return this;
		}

        /// <summary>
        /// Splits on commas and, by default, Base64-decodes each part. A missing name gives an
        /// empty sequence, while an empty stored string splits into one empty part.
        /// </summary>
        public IEnumerable<string> Strings(string name, bool decode = true)
        {
            if (!_simple.TryGetValue(name, out string retString))
            {
                return Enumerable.Empty<string>();
            }

            var values = retString.Split(',');

            var ret = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                ret[i] = decode ? Base64.DecodeString(values[i]) : values[i];
            }
            return ret;
        }

        /// <summary>
        /// Joins items with commas, Base64-encoding each one by default. With encoding off, an item
        /// that contains a comma reads back as several items. A null or empty sequence removes the
        /// name instead of storing an empty string.
        /// </summary>
        public PropertyCollection Strings(string name, IEnumerable<string> value, bool encode = true)
        {
            if (value == null || !value.Any())
            {
                if(_simple.ContainsKey(name))
                {
                    _simple.Remove(name);
                }
            }
            else
            {
                var sb = new StringBuilder();
                for (int i = 0; i < value.Count(); i++)
                {
                    var item = value.ElementAt(i);
                    if (sb.Length > 0)
                    {
                        sb.Append(",");
                    }
                    sb.Append(encode ? Base64.EncodeString(item) : item);
                }
                _simple[name] = sb.ToString();
            }

            return this;
        }

        public string RawValue()
        {
            return _rawValue;
        }

        public string RawProperty()
        {
            return _rawProperty;
        }

        /// <summary>
        /// Outside leaf-text mode, a non-empty name makes the value be written as a child element
        /// of that name; with a null or empty name it is written as plain text.
        /// </summary>
        public PropertyCollection SetRaw(string name, string value)
        {
            _rawProperty = name;
            _rawValue = value;
            return this;
        }

        /// <summary>
        /// Both a missing name and an unparsable value throw PropertyException.
        /// </summary>
        public Guid Guid(string name)
        {
            _simple.TryGetValue(name, out string ret);
            Guid guid;
            if (!System.Guid.TryParse(ret, out guid))
            {
                throw new PropertyException(ret + " is not a valid value for " + name);
            }
            return guid;
        }

        /// <summary>
        /// A missing or unparsable value gives the default, and nothing throws.
        /// </summary>
        public Guid? GuidOrDefault(string name, Guid? defaultValue = null)
        {
            Guid? ret = defaultValue;
            if (_simple.TryGetValue(name, out string retString) && System.Guid.TryParse(retString, out Guid retGuid))
            {
                ret = retGuid;
            }
            return ret;
        }

        public PropertyCollection Guid(string name, Guid? value)
        {
            // Guid.ToString gives the hyphenated 32-digit form, which TryParse reads back.
            var val = value == null ? null : value.ToString();
            _simple[name] = val;
            return this;
        }

        /// <summary>
        /// A missing, null or empty value gives null. Invalid JSON is wrapped in PropertyException,
        /// with the original error as the inner exception.
        /// </summary>
        public T Deserialize<T>(string name) where T : class
        {
            _simple.TryGetValue(name, out string ret);
            T obj;
            if (!string.IsNullOrEmpty(ret))
            {
                try
                {
                    obj = JsonConvert.DeserializeObject<T>(ret);
                }
                catch (Exception ex)
                {
                    throw new PropertyException(ret + " is not a valid value for " + name, ex);
                }
            }
            else
            {
                return null;
            }
            return obj;
        }

        public PropertyCollection Serialize<T>(string name, T value) where T : class
        {
            // Stored as JSON text. A null value keeps the name but leaves it out on write.
            var val = value == null ? null : JsonConvert.SerializeObject(value);
            _simple[name] = val;
            return this;
        }

        /// <summary>
        /// A missing name throws here; parsing and its failure handling are left to EnumHelper.
        /// </summary>
        public T Enum<T>(string name)
        {
            if (!_simple.TryGetValue(name, out string ret))
            {
                throw new PropertyException("No value stored for '" + name + "'");
            }
            return EnumHelper<T>.Parse(ret);
        }

        /// <summary>
        /// A missing name and a value EnumHelper cannot parse both give the default.
        /// </summary>
        public T EnumOrDefault<T>(string name, T defaultValue = default)
        {
            T ret;
            if (TryEnum(name, out ret) == false)
            {
                return defaultValue;
            }
            return ret;
        }

        public T? EnumOrNull<T>(string name) where T : struct
        {
            T ret;
            if (TryEnum(name, out ret) == false)
            {
                return null;
            }
            return ret;
        }

        /// <summary>
        /// enumValue is set to default first, so it is default(T) whenever the name is missing.
        /// </summary>
        public bool TryEnum<T>(string name, out T enumValue)
        {
            enumValue = default(T);
            string retString;
            return _simple.TryGetValue(name, out retString) && EnumHelper<T>.TryParse(retString, out enumValue);
        }

        public PropertyCollection Enum<T>(string name, T value)
        {
            var val = value == null ? null : value.ToString();
            _simple[name] = val;
            return this;
        }

        /// <summary>
        /// A value equal to the default is stored as null, so it is left out when written and a
        /// reader falls back on its own default. The key itself stays present.
        /// </summary>
        public PropertyCollection Enum<T>(string name, T value, T defaultValue)
        {
            if (EqualityComparer<T>.Default?.Equals(value, defaultValue) ?? false)
            {
                _simple[name] = null;
            }
            else
            {
                var val = value == null ? null : value.ToString();
                _simple[name] = val;
            }
            return this;
        }

        /// <summary>
        /// Int32.TryParse here uses the current culture and integer style only, so "12" parses but
        /// "12.0" and "1,200" do not. A missing name and an unparsable value both throw.
        /// </summary>
        public int Int(string name)
        {
            if (!_simple.TryGetValue(name, out string retString))
            {
                throw new PropertyException("No value stored for '" + name + "'");
            }
            int ret;
            if (!Int32.TryParse(retString, out ret))
            {
                throw new PropertyException(retString + " is not a valid value for " + name);
            }
            return ret;
        }

        /// <summary>
        /// A missing name passes null to TryParse, which fails, so the default is returned.
        /// </summary>
        public int? IntOrDefault(string name, int? defaultValue = null)
        {
            int? ret = defaultValue;
            _simple.TryGetValue(name, out string retString);
            int retResult;
            if (Int32.TryParse(retString, out retResult))
            {
                ret = retResult;
            }
            return ret;
        }

        public PropertyCollection Int(string name, int? value)
        {
            var val = value == null ? null : value.ToString();
            _simple[name] = val;
            return this;
        }

        /// <summary>
        /// Parses with NumberStyles.Any and the invariant culture, so "1,234.5" reads as 1234.5 on
        /// any machine; a comma is a group separator, never a decimal point.
        /// </summary>
        public double Double(string name)
        {
            if (!_simple.TryGetValue(name, out string retString))
            {
                throw new PropertyException("No value stored for '" + name + "'");
            }
            double ret;
            if (!double.TryParse(retString, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out ret))
            {
                throw new PropertyException(retString + " is not a valid value for " + name);
            }
            return ret;
        }

        public double? DoubleOrDefault(string name, double? defaultValue = null)
        {
            double? ret = defaultValue;
            _simple.TryGetValue(name, out string retString);
            double retResult;
            if (double.TryParse(retString, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out retResult))
            {
                ret = retResult;
            }
            return ret;
        }

        public PropertyCollection Double(string name, double? value)
        {
            // Written in the invariant culture to match the reader; for example, 1.5 is stored as
            // "1.5" even where the culture uses a decimal comma.
            var val = value == null ? null : value.Value.ToString(NumberFormatInfo.InvariantInfo);
            _simple[name] = val;
            return this;
        }

        /// <summary>
        /// Follows the same parsing rules as Double, with decimal precision.
        /// </summary>
        public decimal Decimal(string name)
        {
            if (!_simple.TryGetValue(name, out string retString))
            {
                throw new PropertyException("No value stored for '" + name + "'");
            }
            decimal ret;
            if (!decimal.TryParse(retString, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out ret))
            {
                throw new PropertyException(retString + " is not a valid value for " + name);
            }
            return ret;
        }

        public decimal? DecimalOrDefault(string name, decimal? defaultValue = null)
        {
            decimal? ret = defaultValue;
            _simple.TryGetValue(name, out string retString);
            decimal retResult;
            if (decimal.TryParse(retString, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out retResult))
            {
                ret = retResult;
            }
            return ret;
        }

        public PropertyCollection Decimal(string name, decimal? value)
        {
            var val = value == null ? null : value.Value.ToString(NumberFormatInfo.InvariantInfo);
            _simple[name] = val;
            return this;
        }

        /// <summary>
        /// Boolean.TryParse accepts "True" or "False" in any letter case, with surrounding white
        /// space; anything else throws here.
        /// </summary>
        public bool Bool(string name)
        {
            if (!_simple.TryGetValue(name, out string retString))
            {
                throw new PropertyException("No value stored for '" + name + "'");
            }
            bool ret;
            if (!Boolean.TryParse(retString, out ret))
            {
                throw new PropertyException(retString + " is not a valid value for " + name);
            }
            return ret;
        }

        public bool? BoolOrDefault(string name, bool? defaultValue = null)
        {
            bool? ret = defaultValue;
            _simple.TryGetValue(name, out string retString);
            bool retResult;
            if (Boolean.TryParse(retString, out retResult))
            {
                ret = retResult;
            }
            return ret;
        }

        public PropertyCollection Bool(string name, bool? value)
        {
            // bool.ToString gives "True" or "False", which the reader accepts.
            var val = value == null ? null : value.ToString();
            _simple[name] = val;
            return this;
        }

        /// <summary>
        /// When the value equals defaultValue, including when both are null, null is stored so the
        /// value is left out on write; the key remains.
        /// </summary>
        public PropertyCollection Bool(string name, bool? value, bool? defaultValue)
        {
            if (value == defaultValue)
            {
                _simple[name] = null;
            }
            else
            {
                var val = value == null ? null : value.ToString();
                _simple[name] = val;
            }
            return this;
        }

        /// <summary>
        /// Needs exactly a two-digit month, a two-digit day and a four-digit year. No time is
        /// stored, so the result is at midnight with Kind Unspecified.
        /// </summary>
        public DateTime Date(string name)
        {
            if (!_simple.TryGetValue(name, out string retString))
            {
                throw new PropertyException("No value stored for '" + name + "'");
            }
            DateTime ret;
            if (!System.DateTime.TryParseExact(retString, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out ret))
            {
                throw new PropertyException(retString + " is not a valid value for " + name);
            }
            return ret;
        }

        public DateTime? DateOrDefault(string name, DateTime? defaultValue = null)
        {
            DateTime? ret = defaultValue;
            _simple.TryGetValue(name, out string retString);
            DateTime retResult;
            if (System.DateTime.TryParseExact(retString, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out retResult))
            {
                ret = retResult;
            }
            return ret;
        }

        public PropertyCollection Date(string name, DateTime? value)
        {
            // The write and the read both use invariant culture, so the year is always in the
            // Gregorian calendar whatever the machine culture.
            var val = value == null ? null : value.Value.ToString(DateFormat, CultureInfo.InvariantCulture);
            _simple[name] = val;
            return this;
        }

        /// <summary>
        /// Parses the round-trip form and returns the UTC DateTime, so any stored offset is
        /// applied. AssumeUniversal treats a value without an offset as UTC.
        /// </summary>
        public DateTime DateTime(string name)
        {
            if (!_simple.TryGetValue(name, out string retString))
            {
                throw new PropertyException("No value stored for '" + name + "'");
            }
            DateTimeOffset ret;
            if (!DateTimeOffset.TryParseExact(retString, DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out ret))
            {
                throw new PropertyException(retString + " is not a valid value for " + name);
            }
            return ret.UtcDateTime;
        }

        public DateTime? DateTimeOrDefault(string name, DateTime? defaultValue = null)
        {
            DateTime? ret = defaultValue;
            _simple.TryGetValue(name, out string retString);
            DateTimeOffset retResult;
            if (DateTimeOffset.TryParseExact(retString, DateTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out retResult))
            {
                ret = retResult.UtcDateTime;
            }
            return ret;
        }

        public PropertyCollection DateTime(string name, DateTime? value)
        {
            // A Utc value is written with Z and a Local value with its offset, so both read back
            // as the same instant in UTC. An Unspecified value is written with neither.
            var val = value == null ? null : value.Value.ToString(DateTimeFormat);
            _simple[name] = val;
            return this;
        }

        /// <summary>
        /// A missing name gives an empty sequence. Parts that fail to parse stay 0 in place, so
        /// "5,x,7" gives 5, 0, 7, and the count always matches the stored parts.
        /// </summary>
        public IEnumerable<long> Longs(string name)
        {
            if (!_simple.TryGetValue(name, out string retString))
            {
                return Enumerable.Empty<long>();
            }

            var values = retString.Split(',');
            var ret = new long[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                long result;
                if (long.TryParse(values[i], out result))
                {
                    ret[i] = result;
                }
            }
            return ret;
        }

        /// <summary>
        /// Joins numbers with commas, so 5 and 7 become "5,7". An empty sequence stores an empty
        /// string, which reads back as a single 0.
        /// </summary>
        public PropertyCollection Longs(string name, IEnumerable<long> value)
        {
            var sb = new StringBuilder();
            // Count and ElementAt walk the sequence again on each pass, so it must yield the same
            // items every time.
            for (int i = 0; i < value.Count(); i++)
            {
                var item = value.ElementAt(i);
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                sb.Append(item);
            }
            _simple[name] = sb.ToString();

            return this;
        }

        /// <summary>
        /// Parses with the current culture, like Int; a missing or unparsable value throws.
        /// </summary>
        public long Long(string name)
        {
            if (!_simple.TryGetValue(name, out string retString))
            {
                throw new PropertyException("No value stored for '" + name + "'");
            }
            long ret;
            if (!long.TryParse(retString, out ret))
            {
                throw new PropertyException(retString + " is not a valid value for " + name);
            }
            return ret;
        }

        public long? LongOrDefault(string name, long? defaultValue = null)
        {
            long? ret = defaultValue;
            _simple.TryGetValue(name, out string retString);
            long retResult;
            if (long.TryParse(retString, out retResult))
            {
                ret = retResult;
            }
            return ret;
        }

        public PropertyCollection Long(string name, long? value)
        {
            var val = value == null ? null : value.ToString();
            _simple[name] = val;
            return this;
        }

        /// <summary>
        /// Reads invariant forms such as "01:30:00" or "2.01:30:00"; a missing or unparsable value
        /// throws.
        /// </summary>
        public TimeSpan TimeSpan(string name)
        {
            if (!_simple.TryGetValue(name, out string retString))
            {
                throw new PropertyException("No value stored for '" + name + "'");
            }
            TimeSpan ret;
            if (!System.TimeSpan.TryParse(retString, CultureInfo.InvariantCulture, out ret))
            {
                throw new PropertyException(retString + " is not a valid value for " + name);
            }
            return ret;
        }

        public TimeSpan? TimeSpanOrDefault(string name, TimeSpan? defaultValue = null)
        {
            TimeSpan? ret = defaultValue;
            _simple.TryGetValue(name, out string retString);
            TimeSpan retResult;
            if (System.TimeSpan.TryParse(retString, CultureInfo.InvariantCulture, out retResult))
            {
                ret = retResult;
            }
            return ret;
        }

        public PropertyCollection TimeSpan(string name, TimeSpan? value)
        {
            // TimeSpan.ToString gives the culture-free constant form, so 90 minutes is stored as
            // "01:30:00" and reads back unchanged.
            var val = value == null ? null : value.Value.ToString();
            _simple[name] = val;
            return this;
        }
        #endregion Simple Items

        #region Complex Items

        // Complex Types
        public PropertyCollection Properties(string name)
        {
            // Returns the live child, not a copy, or null when the name is missing, so edits
            // through it change this node.
            PropertyCollection ret;
            _complex.TryGetValue(name, out ret);
            return ret;
        }

        /// <summary>
        /// Wraps an existing named child, or returns null when the name is missing.
        /// </summary>
        public PropertiedCollection<T> Propertied<T>(string name) where T : IPropertied
        {
            PropertyCollection ret;
            _complex.TryGetValue(name, out ret);
            if (ret != null)
            {
                return new PropertiedCollection<T>(ret);
            }
            return null;
        }

        /// <summary>
        /// Reuses an existing child, or else creates and stores an empty one under the name, so
        /// repeated calls return the same object.
        /// </summary>
        public PropertyCollection PropertiesOrNew(string name)
        {
            PropertyCollection ret;
            if (!_complex.TryGetValue(name, out ret))
            {
                ret = new PropertyCollection(name);
                _complex[name] = ret;
            }
            return ret;
        }

        /// <summary>
        /// Replaces any existing child of that name with a new empty one on every call.
        /// </summary>
        public PropertyCollection New(string name)
        {
            var ret = new PropertyCollection(name);
            _complex[name] = ret;
            return ret;
        }

        /// <summary>
        /// Stores the given object itself, so later edits to it show here; null removes the name.
        /// </summary>
        public PropertyCollection Properties(string name, PropertyCollection properties)
        {
            if (properties != null)
            {
                _complex[name] = properties;
            }
            else if (_complex.ContainsKey(name))
            {
                _complex.Remove(name);
            }
            return this;
        }

        /// <summary>
        /// Appends to the unnamed item list and returns this node for chaining. Duplicates are
        /// allowed.
        /// </summary>
        public PropertyCollection Add(PropertyCollection properties)
        {
            _collection.Add(properties);
            return this;
        }

        /// <summary>
        /// Removes the first item equal by reference, since this class does not override Equals. An
        /// item that is not present is ignored.
        /// </summary>
        public PropertyCollection Remove(PropertyCollection properties)
        {
            _collection.Remove(properties);
            return this;
        }

        #region IList
        public int IndexOf(PropertyCollection item)
        {
            return _collection.IndexOf(item);
        }

        public void Insert(int index, PropertyCollection item)
        {
            _collection.Insert(index, item);
        }
        public void InsertRange(int index, IEnumerable<PropertyCollection> collection)
        {
            _collection.InsertRange(index, collection);
        }

        public void RemoveAt(int index)
        {
            _collection.RemoveAt(index);
        }

        void ICollection<PropertyCollection>.Add(PropertyCollection item)
        {
            _collection.Add(item);
        }

        public void Clear()
        {
            _collection.Clear();
        }
        #endregion IList

        #region ICollection
        public bool Contains(PropertyCollection item)
        {
            return _collection.Contains(item);
        }

        /// <summary>
        /// Checks simple and named child names only, ignoring list items. A name stored with a null
        /// value still counts.
        /// </summary>
        public bool Contains(string name)
        {
            return (_simple.ContainsKey(name) || _complex.ContainsKey(name));
        }

        public void CopyTo(PropertyCollection[] array, int arrayIndex)
        {
            _collection.CopyTo(array, arrayIndex);
        }

        bool ICollection<PropertyCollection>.Remove(PropertyCollection item)
        {
            return _collection.Remove(item);
        }
        #endregion IList

        #region IEnumerator
        public IEnumerator<PropertyCollection> GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }
        #endregion IList
        #endregion Complex Items

        #region Clone/Merge
        public PropertyCollection Clone()
        {
            return new PropertyCollection(this);
        }

        /// <summary>
        /// Returns a copy of this node with the updates applied. Simple values are overwritten,
        /// named children are replaced whole by the update's own objects, which are then shared
        /// rather than copied, non-null raw values win, and update list items are copied and
        /// appended after the existing ones. Documents in the updates are not merged.
        /// </summary>
        public PropertyCollection MergeWith(PropertyCollection updates)
        {
            var retProps = Clone();
            foreach (var key in updates._simple.Keys)
            {
                retProps._simple[key] = updates._simple[key];
            }
            foreach (var key in updates._complex.Keys)
            {
                retProps._complex[key] = updates._complex[key];
            }

            // A null raw value in the updates keeps the existing one, but an empty string still
            // replaces it.
            retProps._rawProperty = updates.RawProperty() ?? retProps._rawProperty;
            retProps._rawValue = updates.RawValue() ?? retProps._rawValue;

            foreach (var item in updates._collection)
            {
                retProps._collection.Add(new PropertyCollection(item));
            }
            return retProps;
        }

        /// <summary>
        /// Applies the updates to this node in place. Unlike MergeWith, a named child present on
        /// both sides is merged recursively, while a new one is taken by reference. List items are
        /// appended as copies, so merging the same updates twice leaves duplicates.
        /// </summary>
        public void Merge(PropertyCollection updates)
        {
            foreach (var key in updates._simple.Keys)
            {
                _simple[key] = updates._simple[key];
            }
            foreach (var key in updates._complex.Keys)
            {
                PropertyCollection update;
                if (_complex.TryGetValue(key, out update))
                {
                    _complex[key].Merge(updates._complex[key]);
                }
                else
                {
                    _complex[key] = updates._complex[key];
                }
            }

            _rawProperty = updates.RawProperty() ?? _rawProperty;
            _rawValue = updates.RawValue() ?? _rawValue;
            foreach (var item in updates._collection)
            {
                _collection.Add(new PropertyCollection(item));
            }
        }
        #endregion Clone/Merge

        /// <summary>
        /// Uses the default structure and leaf-text settings. Malformed XML makes XElement.Parse
        /// throw XmlException.
        /// </summary>
        public static PropertyCollection Parse(string xmlData)
        {
            var xel = XElement.Parse(xmlData);
            return new PropertyCollection(xel);
        }

        public static PropertyCollection ParseJson(JToken jToken)
        {
            using (var reader = jToken.CreateReader())
            {
                // For an object token, the reader is first advanced onto its StartObject; other
                // token types reach ReadObject with the reader not yet moved.
                if(jToken.Type == JTokenType.Object)
                {
                    reader.Read();
                }
                return PropertiedJsonConverter.ReadObject(reader, "");
            }
        }

        public PropertiedCollection<T> ToPropertiedCollection<T>(Func<PropertyCollection, T> create = null) where T : IPropertied
        {
            return new PropertiedCollection<T>(this, create);
        }

        /// <summary>
        /// Untyped read, write and copy, so handlers for different document types can share one
        /// dictionary.
        /// </summary>
        private abstract class PropertiedXmlHandler
        {
            public abstract object Read(XElement element);
            public abstract XElement Write(object obj);
            public abstract object Copy(object other);
        }

        /// <summary>
        /// A non-generic base that lets callers pick out loader-based handlers with a plain type
        /// check, without knowing T.
        /// </summary>
        private abstract class AppResourceLoaderHandler : PropertiedXmlHandler
        {
        }

        private class AppResourceLoaderHandler<T> : AppResourceLoaderHandler where T : AppResourceBase, new()
        {
            public Func<XElement, T> ReadHandler { get; set; }
            public Func<T, XElement> WriteHandler { get; set; }
            public Func<T, T> CopyHandler { get; set; }

            /// <summary>
            /// Writes under elementName, the same name used as the registry key, so written
            /// documents read back through the same handler. Copy writes the document and reads it
            /// back, building a new object from that XML.
            /// </summary>
            public AppResourceLoaderHandler(string elementName, AppResourceLoaderBase<T> loader)
            {
                ReadHandler = xml => loader.CreateFromXml(xml);
                WriteHandler = input => loader.CreateXml(input, elementName);
                CopyHandler = input =>
                {
                    var copyXml = loader.CreateXml(input, elementName);
                    return loader.CreateFromXml(copyXml);
                };
            }

            public AppResourceLoaderHandler(Func<XElement, T> readHandler, Func<T, XElement> writeHandler, Func<T, T> copyHandler)
            {
                ReadHandler = readHandler;
                WriteHandler = writeHandler;
                CopyHandler = copyHandler;
            }

            public override object Read(XElement element)
            {
                return ReadHandler(element);
            }

            public override XElement Write(object obj)
            {
                return WriteHandler(obj as T);
            }

            /// <summary>
            /// Null passes straight through without calling the copy handler.
            /// </summary>
            public override object Copy(object other)
            {
                if (other == null)
                {
                    return null;
                }
                return CopyHandler(other as T);
            }
        }
    }
}
