using alnevan.galnelio.utility;
using System;
using System.Text;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using alnevan.galnelio.file;
using System.Linq;

namespace alnevan.galnelio.annotations
{
	/// <summary>
	/// Helper class to load annotations based on the kind of markup.
	/// </summary>
	public static class AnnotationHelper
	{
        public const string StampAnnotationType = "Stamp";
        // Prefix that marks Base64-encoded markup data.
        private const string _markupBase64EncodingMarker = "KB64:";

        /// <summary>
        /// Given the XML data in a string, return the annotations in whatever form they are in 
        /// 
        /// Supported:
        /// * Alnevan XML
        /// * BlueBeam
        /// 
        /// If XML is not in a null or empty format, try to figure out the type of data given and 
        /// then load it into the appropriate annotation data structure and return it
        /// </summary>
        /// <param name="data">The data that has the markup data in it</param>
        /// <returns>Markup annotation</returns>
        public static IMarkupBase GetAnnotations(string data)
        {
            // Null or empty data gives null instead of a parse error; non-XML data throws.
            if (!string.IsNullOrEmpty(data))
            {
                XElement markupData = XElement.Parse(DecodeMarkupData(data));
                alnevan.galnelio.file.FileMarkupSource source = GetMarkupSource (markupData);


                if (source == alnevan.galnelio.file.FileMarkupSource.BlueBeam)
                {
                    return new BlueBeamAnnotations(markupData);
                }

                // Only AlnevanAnnotations maps to PDFTron in GetMarkupSource, so the
                // AlnevanAnnotationSet branch is not reached from here.
                if (source == alnevan.galnelio.file.FileMarkupSource.PDFTron) {
                    if (markupData.Name == "AlnevanAnnotations") {
						return AlnevanAnnotations.FromXML (markupData);
                    } else if (markupData.Name == "AlnevanAnnotationSet") {
                        return AlnevanAnnotationSet.FromXML (markupData);
                    }
                    return null;
                }

                // Any root not recognised falls back to generic XML annotations.
                return new XMLBasedAnnotations(markupData);

            }
            return null;
        }

        /// <summary>
        /// Given the XML data in a string, return the blue beam annotations
        /// </summary>
        /// <param name="data">The data that has the markup data in it</param>
        /// <returns>Markup annotation</returns>
        public static IMarkupBase GetBlueBeamAnnotation(string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                // The data is parsed as is, so encoded data must be decoded first.
                return new BlueBeamAnnotations(XElement.Parse(data));
            }
            return null;
        }

        /// <summary>
        /// Given string with data in it, return it in a Alnevan Annotation format
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static IAlnevanAnnotation GetAlnevanAnnotation(string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                XElement markupData = XElement.Parse(DecodeMarkupData(data));

                if (markupData.Name == "AlnevanAnnotations") {
					return AlnevanAnnotations.FromXML (markupData);
                } else if (markupData.Name == "AlnevanAnnotationSet") {
                    return AlnevanAnnotationSet.FromXML (markupData);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the file markup source 
        /// </summary>
        /// <param name="data">The string holding the markup data</param>
        /// <returns>File markup source</returns>
        public static FileMarkupSource GetMarkupSource(string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                return GetMarkupSource(XElement.Parse(DecodeMarkupData(data)));
            }    
            return FileMarkupSource.Default;
        }

        /// <summary>
        /// Returns the file markup source given a XML element of markup data.
        /// 
        /// Currently only looks for: 
        /// * PDFTron
        /// * BlueBeam
        /// </summary>
        /// <param name="markupData">The XML of markup data</param>
        /// <returns>File markup source</returns>
        public static FileMarkupSource GetMarkupSource(XElement markupData)
        {
            if (markupData != null)
            {
                // The full element name is compared, so a root with a namespace does not match.
                switch (markupData.Name.ToString())
                {
                    case "AlnevanAnnotations":
                        return FileMarkupSource.PDFTron;
                    case "DocumentElement":
                        return FileMarkupSource.BlueBeam;
                }

                
            }
            return FileMarkupSource.Default;
        }

        // Whether the data carries the Base64 encoding marker.
        public static bool IsEncoded(string data)
        {
            // Throws when data is null.
            return data.StartsWith(_markupBase64EncodingMarker);
        }

        /// <summary>
        /// Unprefixed data is returned unchanged; an invalid Base64 body throws a FormatException.
        /// </summary>
        public static string DecodeMarkupData(string markupData)
        {
            if (markupData.StartsWith(_markupBase64EncodingMarker))
            {
                var utf8MarkupData = System.Convert.FromBase64String(
                    markupData.Substring(_markupBase64EncodingMarker.Length));
                return System.Text.Encoding.UTF8.GetString(utf8MarkupData);
            }

            return markupData;
        }

        /// <summary>
        /// Like DecodeMarkupData, but unprefixed data is XML-decoded as well.
        /// </summary>
        public static string DecodeMarkupDataIncludingPlainString(string markupData)
        {
            if (markupData.StartsWith(_markupBase64EncodingMarker))
            {
                var utf8MarkupData = System.Convert.FromBase64String(
                    markupData.Substring(_markupBase64EncodingMarker.Length));
                return System.Text.Encoding.UTF8.GetString(utf8MarkupData);
            }

            return galnelio.utility.StringHelper.XmlDecode(markupData);
        }

        /// <summary>
        /// For example "a" becomes the prefix followed by "YQ==".
        /// </summary>
        public static string EncodeMarkupData(string markupData)
        {
            var base64MarkupData = Convert.ToBase64String(Encoding.UTF8.GetBytes(markupData));
            StringBuilder sb = new StringBuilder();
            sb.Append(_markupBase64EncodingMarker);
            sb.Append(base64MarkupData);
            return sb.ToString();
        }

        // Base64-encodes the values of Comment attributes that are not encoded yet
        public static string TryFixCorruptedComments(string data)
        {
            string regStr = @"(\s+[a-zA-Z]+="")|\s/>";

            Regex regStart = new Regex(regStr);

            int start = 0;
            Dictionary<string, string> replacements = new Dictionary<string, string>();
            while ((start = data.IndexOf("Comment=\"", start)) >= 0)
            {
                var startPos = start + "Comment=\"".Length;
                Match match = regStart.Match(data, startPos);
                if (match != null && match.Success)
                {
                    // The minus one drops the closing quote before the matched boundary.
                    var commentStr = data.Substring(startPos, match.Index - 1 - startPos);
                    if (!string.IsNullOrEmpty(commentStr) && !IsEncoded(commentStr) && 
                            !replacements.ContainsKey(commentStr))
                    {
                        // Each distinct comment is encoded once; repeats are skipped by the
                        // dictionary check.
                        replacements.Add(commentStr, EncodeMarkupData(commentStr));
                        start += commentStr.Length;
                    }
                    else 
                    {
                        start += 1;
                    }
                }
                else
                {
                    // Stops when no boundary follows, so later text is left as is.
                    break;
                }
            }

            foreach (KeyValuePair<string, string> elem in replacements)
            {
                // Replaces every Comment attribute whose whole value is the raw text.
                data = data.Replace("Comment=\"" + elem.Key + "\"", "Comment=\"" + elem.Value + "\"");
            }

            return data;
        }

        private static XNamespace _adobeXfdf = "http://ns.adobe.com/xfdf/";
    
        /// <summary>
        /// In collaboration mode, flattens all sets into the top-level annotations and merges their
        /// XFDF into one raw document.
        /// </summary>
        public static IAlnevanAnnotation CheckCollaborationState(IAlnevanAnnotation newMarkup)
        {
            var newKA = newMarkup as AlnevanAnnotations;
            if (newKA != null && newKA.CollaborationMode() && newKA.Any()) 
            {
                XElement preAnnotationData = null;
                XElement preAnnotations = null;
                List<string> toCheck = new List<string>();

                List<AlnevanAnnotationSet> toRemove = new List<AlnevanAnnotationSet>();

                var processedIds = new System.Collections.Generic.HashSet<string>();
                foreach (var collabSet in newKA)
                {
                    foreach (var ann in collabSet.Annotations())
                    {
                        // Annotations with the same id in several sets are added only once, first
                        // one wins.
                        if (! processedIds.Contains(ann.Id()))
                        {
                            processedIds.Add(ann.Id());
                            newKA.Annotation(ann);  
                        }                      
                    }
                    toCheck.Add(collabSet.RawData());
                    toRemove.Add(collabSet);
                }

                var foundIds = new HashSet<string>();
                foreach (string rawData in toCheck) 
                {
                    if (rawData != null) 
                    {
                        XElement annotData = XElement.Parse(rawData);

                        XElement annotations = annotData.Element(_adobeXfdf + "annots");

                        if (annotations?.Elements () != null)
                        {
                            foreach (var xmlAnn in annotations.Elements()) 
                            {
                                string annName = xmlAnn.Attribute ("name")?.Value?.ToString ();
                                if (! string.IsNullOrEmpty(annName)) 
                                {
                                    if (! foundIds.Contains(annName)) 
                                    {
                                        // The first set's annots element becomes the target; later
                                        // sets add only names not already seen.
                                        if (preAnnotations != null)
                                        {
                                            preAnnotations.Add(xmlAnn);
                                        }
                                    }

                                    foundIds.Add(annName);
                                }
                            }
                            // The first parsed document with annots is kept as the merged result.
                            if (preAnnotations == null)
                            {
                                preAnnotationData = annotData;
                                preAnnotations = annotations;
                            }
                        }
                    }
                }
                // Sets are removed after iterating to avoid changing the collection while it is
                // enumerated.
                foreach (var a in toRemove)
                {
                    newKA.Remove(a);
                }

                // Collaboration mode is switched off only when some XFDF annots were found.
                if (preAnnotations != null)
                {
                    newKA.RawData(preAnnotationData.ToString());
                    newKA.CollaborationMode(false);
                }
                }

            return newMarkup;
        }

        /// <summary>
        /// Keeps only named annotations whose name starts with the prefix; unnamed ones are kept.
        /// </summary>
        public static string CleanAnnotationsToSave(string annotationRaw, string prefix)
        {
            XElement markupData = XElement.Parse(annotationRaw);
            var annotations = markupData.Element(_adobeXfdf + "annots");
            var toRemove = new List<XElement>();

            if (annotations?.Elements() != null)
            {
                foreach (var xmlAnn in annotations.Elements())
                {
                    string annName = xmlAnn.Attribute ("name")?.Value?.ToString ();
                    if (! string.IsNullOrEmpty(annName)) 
                    {
                        if (! annName.StartsWith(prefix))
                        {
                            toRemove.Add(xmlAnn);
                        }
                    }
                }
                // Removed after the loop, since removing while enumerating Elements would break
                // it.
                foreach (var a in toRemove)
                {
                    a.Remove();
                }            
            }
            return markupData.ToString();
        }
    }
}
