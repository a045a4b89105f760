/*
 * Turns parsed BAX annotation and resource objects into XFDF model objects or into an indented
 * console dump. StringValue and ArrayValue flatten a PdfBase into text, and CreateAnnotation
 * passes entries of an annotation's raw dictionary through them. PrintReadableBax loads the whole
 * XML and prints every GlobalResources resource, then each page's annotations and their children.
 * The printing is done by PrintDictionary, PrintObject and PrintArray, which call each other
 * recursively and pass the current indent along as a plain int. Throughout, a name value that
 * begins with /BBObjPtr_ is treated as a pointer to a resource id.
 */
using alnevan.galnelio.pdf.fdfReading.PdfCos;
using alnevan.galnelio.pdf.xelement;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.pdf.fdfReading.Bax
{
    internal static class BaxHelpers
    {
        /// <summary>
        /// Builds an XfdfFreetext only when AnnotationType is exactly "FreeText"; every other type
        /// returns null. Values are read from the annotation's raw dictionary through StringValue.
        /// Its resource-id output is discarded here, so a pointer name is kept as its full literal
        /// name text, prefix included.
        /// </summary>
        public static XfdfBase CreateAnnotation(BaxAnnotation annotation)
        {
            XfdfBase result = null;
            PdfDictionary dict = annotation.GetRawObject() as PdfDictionary;
            string resourceId = null;
            if (annotation.AnnotationType is "FreeText")
            {
                result = new XfdfFreetext()
                {
                    Color = annotation.Color,
                    Creationdate = annotation.Created?.GetXfDfDateTimeString(),
                    Date = annotation.Created.HasValue ? annotation.ModDate?.GetXfDfDateTimeString() : null,
                    Fillopacity = StringValue(dict["FillOpacity"], out resourceId),
                    Flags = StringValue(dict["Flag"], out resourceId),
                    Name = annotation.Id,
                    Page = annotation.Page,
                    Rect = StringValue(dict["Rect"], out resourceId),
                    Subject = StringValue(dict["Subj"], out resourceId)
                };
            }
            return result;
        }

        /// <summary>
        /// Dumps a whole BAX XML stream to the console; apart from filling a local id-to-object map
        /// it only reads and prints. Pages are printed only when at least one GlobalResources
        /// element exists, because the page loop sits inside that check.
        /// </summary>
        public static void PrintReadableBax(StreamReader fileText)
        {
            var root = XElement.Load(fileText);
            var globalResources = root.Elements("GlobalResources");
            var pages = root.Elements("Page");
            Dictionary<string, PdfBase> dictionary = new Dictionary<string, PdfBase>();
            if (globalResources != null && globalResources.Any())
            {
                // Descendants finds Resource elements at any depth under each GlobalResources
                // element. A repeated id overwrites the earlier map entry but is still printed.
                foreach (var resource in globalResources.Descendants("Resource"))
                {
                    var baxResource = new BaxResource(resource);
                    var id = baxResource.Id;
                    var pdfBase = baxResource.GetRawObject();
                    dictionary[id] = pdfBase;
                    Console.WriteLine("Resource: " + id + "      Type:" + pdfBase.TypeToString());
                    var pdfDictionary = pdfBase as PdfDictionary;
                    if (pdfDictionary != null)
                    {
                        PrintDictionary(0, pdfDictionary);
                    }
                    Console.WriteLine("  ");
                    Console.WriteLine("  ");
                }
                Console.WriteLine("  ");
                Console.WriteLine("  ");
                Console.WriteLine("  ");
                Console.WriteLine("  ");
                Console.WriteLine("  ");
                Console.WriteLine("  ");
                foreach (var page in pages)
                {
                    int indent = 0;
                    var annotationSource = page.Elements("Annotation");
                    foreach (var ann in annotationSource)
                    {
                        var annotation = new BaxAnnotation(ann);
                        var dict = annotation.GetRawObject() as PdfDictionary;
                        var dictType = dict[@"Subtype"];
                        var note = dict["Subj"] as PdfString;
                        Console.WriteLine(GetString(indent, $"Annotation: {annotation.AnnotationType}   Dictionary Type :{dictType}     NOTE: {note?.ToUnicode()}     Count: {dict.Count}"));
                        PrintDictionary(indent,dict);
                        if (annotation.Children?.Any() == true)
                        {
                            // Children are printed 8 columns further in. Each child's entries go
                            // another 2 in, and that extra 2 is undone after the child.
                            indent += 8;
                            foreach (var child in annotation.Children)
                            {
                                var cc = child.GetRawObject() as PdfDictionary;
                                var childDictType = cc["Subtype"];
                                var childnote = cc["Subj"] as PdfString;
                                Console.WriteLine(GetString(indent, $"Annotation: {annotation.AnnotationType}   Dictionary Type :{childDictType}    NOTE: {childnote?.ToUnicode()}     Count: {cc.Count}"));
                                indent += 2;
                                PrintDictionary(indent, cc);
                                indent -= 2;
                                Console.WriteLine("  ");
                                Console.WriteLine("  ");
                            }
                        }
                        Console.WriteLine("  ");
                        Console.WriteLine("  ");
                        Console.WriteLine("  ");
                        Console.WriteLine("  ");

                    }
                }
            }
        }

        /// <summary>
        /// Prepends spaces one at a time, so GetString(3, "x") gives "   x". An indent of zero or
        /// less returns value unchanged.
        /// </summary>
        public static string GetString(int indent, string value)
        {
            StringBuilder indentedText = new StringBuilder(value);
            for (int i = 0; i < indent; i++)
            {
                indentedText.Insert(0, " ");
            }
            return indentedText.ToString();
        }

        /// <summary>
        /// Prints entries at indent + 2, walking KeyValueArray by position up to Count. The later
        /// decrement changes only the local copy, so callers keep their own indent.
        /// </summary>
        public static void PrintDictionary(int indent, PdfDictionary dictionary)
        {
            indent += 2;
            for (int index = 0; dictionary.Count > index; index++)
            {
                PdfKeyValue kv = dictionary.KeyValueArray[index];
                var value = kv.Value;
                PrintObject(indent, kv.Key, value);
            }
            indent -= 2;
        }

        /// <summary>
        /// Prints one key/value line chosen by the runtime PdfBase type and recurses for
        /// dictionaries and arrays. Indents add up: a dictionary entry at indent 4 prints its
        /// header at 4, then PrintDictionary(6) puts its entries at 8. Any type not matched falls
        /// to the default line, which starts with asterisks.
        /// </summary>
        public static void PrintObject(int indent, string attb, PdfBase pdfBase)
        {
            // Keys may arrive with a leading slash: "/Rect" is shown as "Rect", and a null key
            // stays null.
            attb = attb?.StartsWith("/") == true ? attb.Substring(1) : attb;
            switch (pdfBase)
            {
                case PdfString item:
                    Console.WriteLine(BaxHelpers.GetString(indent, "Key: " + attb + "  Type " + pdfBase.TypeToString() + "   Value:" + item.ToUnicode()));
                    break;

                case PdfBoolean item:
                    Console.WriteLine(GetString(indent, $"Key: {attb}   Type {pdfBase.TypeToString()}  Value:{item.BooleanValue}"));
                    break;

                case PdfInteger item:
                    Console.WriteLine(GetString(indent, $"Key: {attb}   Type {pdfBase.TypeToString()} Value:{item.IntValue}"));
                    break;

                case PdfReal item:
                    Console.WriteLine(GetString(indent, $"Key: {attb}   Type {pdfBase.TypeToString()} Value:{item.RealValue}"));
                    break;

                case PdfName item:
                    Console.WriteLine(BaxHelpers.GetString(indent, "Key: " + attb + "   Type " + pdfBase.TypeToString() + " Value:" + item.NameValue));
                    if (!string.IsNullOrEmpty(item.NameValue) && item.NameValue.StartsWith("/BBObjPtr_"))
                    {
                        Console.WriteLine(BaxHelpers.GetString(indent + 10, "RESOURCEID : " + item.NameValue.Replace("/BBObjPtr_", "")));
                    }
                    break;

                case PdfDictionary item:
                    Console.WriteLine(GetString(indent, "Key: " + attb + "  Type " + pdfBase.TypeToString() + "   Value ->"));
                    indent += 2;
                    PrintDictionary(indent, item);
                    indent -= 2;
                    break;

                case PdfArray item:
                    Console.WriteLine(GetString(indent, "Key: " + attb + "  Type " + pdfBase.TypeToString() + "   Value ->"));
                    // PrintArray returns the indent it was given, so this assignment leaves the
                    // indent unchanged.
                    indent = PrintArray(indent, item);
                    break;

                case PdfNull item:
                    Console.WriteLine(GetString(indent, "Key: " + attb + "   Type " + pdfBase.TypeToString() + "  Value: NULL"));
                    break;

                default:
                    Console.WriteLine(GetString(indent, "********** Key: " + attb + "  Type " + pdfBase.TypeToString() + "  Value:" + pdfBase.TypeToString()));
                    break;
            }
        }

        /// <summary>
        /// Flattens one PdfBase to text and reports a resource id when the value is a /BBObjPtr_
        /// name. Booleans and integers use ToString, reals use the invariant three-decimal form,
        /// and arrays are joined by ArrayValue. Dictionaries, nulls and other types give null.
        /// </summary>
        public static string StringValue(PdfBase pdfBase, out string resourceId)
        {
            // Cleared first, so every path except the pointer-name case reports no id.
            resourceId = null;
            switch (pdfBase)
            {
                case PdfString item:
                    return item.ToUnicode();

                case PdfBoolean item:
                    return item.BooleanValue.ToString();

                case PdfInteger item:
                    return item.IntValue.ToString();

                case PdfReal item:
                    // "F3" with the invariant culture has no group separators, so 1234.5 becomes
                    // "1234.500" under any culture.
                    return item.RealValue.ToString("F3", CultureInfo.InvariantCulture);

                case PdfName item:
                    var name = item.NameValue;
                    // Replace removes every occurrence of the prefix, not only the leading one.
                    // The returned text is still the full name with the prefix.
                    if (!string.IsNullOrEmpty(item.NameValue) && item.NameValue.StartsWith("/BBObjPtr_"))
                    {
                        resourceId = item.NameValue.Replace("/BBObjPtr_", "");
                    }
                    return name;

                case PdfArray item:
                    return ArrayValue(item);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Joins item texts with single spaces. Items that are resource pointers, or that flatten
        /// to null or empty, are left out, but their separator is still written: [/BBObjPtr_7 1]
        /// yields " 1".
        /// </summary>
        public static string ArrayValue(PdfArray pdfArray)
        {
            StringBuilder sb = new StringBuilder();
            string resourceId = null;
            for (int i = 0; i < pdfArray.Items.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append(" ");
                }

                var val = StringValue(pdfArray.Items[i], out resourceId);
                if (!string.IsNullOrEmpty(val) && resourceId == null)
                {
                    sb.Append(val);
                }
                resourceId = null;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Prints each item at indent + 2 with the key "Index:n", then returns the caller's indent
        /// unchanged.
        /// </summary>
        public static int PrintArray(int indent, PdfArray pdfArray)
        {
            indent += 2;
            for (int i = 0; i < pdfArray.Items.Count; i++)
            {
                var dicValue = pdfArray.Items[i];
                PrintObject(indent, "Index:" + i.ToString(), dicValue);
            }
            indent -= 2;
            return indent;
        }
    }
}
