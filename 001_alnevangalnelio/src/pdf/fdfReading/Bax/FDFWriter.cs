/*
 * Writes the annotations of a BaxReader out as an FDF file. WriteFdf walks every page and writes
 * each annotation, then its children, as numbered objects; after each one it writes any global
 * resources its dictionary points to. Object numbers start at 2 because object 1 is the catalog,
 * written last by EndFile. The catalog's Annots array lists the references collected in
 * _annotationsReference. _objectMap ties BAX ids to object numbers, and _usedResources with
 * _pendingResourceToAdd makes sure each referenced resource is queued and written once.
 */
using alnevan.galnelio.pdf.fdfReading.PdfCos;
using System.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.pdf.fdfReading.Bax
{
    internal class FDFWriter
    {
        /// <summary>
        /// Templates for an object header and an indirect reference, both with generation 0: number
        /// 5 gives "5 0 obj" and " 5 0 R".
        /// </summary>
        const string _OBJECT_HEADER = "{0} 0 obj";
        const string _OBJECT_REFERENCE = " {0} 0 R";
        const string _REFERENCE_IDENTIFIER = "/BBObjPtr_";

        private StringBuilder _annotationsReference = new StringBuilder();
        private int _objectIndex = 0;
        private int _currentIndex = 0;
        private bool _fileClosed = false;

        HashSet<string> _usedResources = new HashSet<string>();
        Dictionary<string, int> _objectMap = new Dictionary<string, int>();
        Queue<string> _pendingResourceToAdd = new Queue<string>();
        PdfBinaryWriter _fdf;
        BaxReader _reader;
        List<int> _pageRotations;

        /// <summary>
        /// pageRotations is indexed by zero-based page number and has to cover every page an
        /// annotation points to.
        /// </summary>
        public FDFWriter(BaxReader reader, List<int> pageRotations)
        {
            _reader = reader;
            _pageRotations = pageRotations;
        }

        /// <summary>
        /// The reader has to be initialized already; otherwise HasNextPage is false at once and
        /// only the header and the catalog are written.
        /// </summary>
        public bool WriteFdf(FileStream fileStream)
        {
            using (_fdf = new PdfBinaryWriter(fileStream))
            {
                StartFile();
                while (_reader.HasNextPage())
                {
                    foreach (var ann in _reader.GetNextAnnotation())
                    {
                        addAnnotation(ann);
                        if (ann.Children?.Any() == true)
                        {
                            foreach (var child in ann.Children)
                            {
                                addAnnotation(child);
                            }
                        }
                    }
                }
                EndFile();
                _fdf.Flush();
                _fdf.Close();
            }

            return true;
        }

        public void WriteFdf(StreamWriter writer)
        {
        }

        public void StartFile()
        {
            this._fileClosed = false;
            // Reserves object 1 for the catalog that EndFile writes.
            this._objectIndex = 2;
            this._fdf.WriteString("%FDF-1.2", true);
        }

        public bool ProcessBaxObject(BaxObject annotation)
        {
            // Short-circuits: content and endobj are written only when StartObject succeeded.
            return StartObject(annotation.Id) && AddObjectContent(annotation) && EndObject();
        }

        /// <summary>
        /// Refuses an empty id, and refuses a call made while another object is still open. An id
        /// not yet in _objectMap gets the next number and is added to the Annots list. Resources
        /// already got their number when scanObject found a pointer to them, so they are written
        /// but not listed.
        /// </summary>
        public bool StartObject(string objectId)
        {
            if (!string.IsNullOrEmpty(objectId) && _currentIndex == 0)
            {
                bool isRoot;
                _currentIndex = objectIdentifier(objectId, out isRoot);
                _fdf.WriteString(string.Format(_OBJECT_HEADER, _currentIndex), true);
                if (isRoot)
                {
                    _annotationsReference.Append(string.Format(_OBJECT_REFERENCE, _currentIndex));
                }
                return true;
            }

            return false;
        }

        public bool AddObjectContent(BaxObject annotation)
        {
            if (_currentIndex != 0)
            {
                // GetRawObject has to run before RawData is read, because it moves any trailing
                // stream part out of RawData and into Stream.
                var pdfBase = annotation.GetRawObject();
                StringBuilder rawData = new StringBuilder(annotation.RawData);
                var dict = pdfBase as PdfDictionary;
                if (dict != null)
                {
                    List<string> referencesFound = new List<string>();
                    scanDictionary(dict, referencesFound);
                    if (referencesFound.Any())
                    {
                        // Longer ids are replaced first so that a short id which is a prefix of a
                        // longer one cannot damage it. With ids 1 and 12, replacing /BBObjPtr_1
                        // first would turn /BBObjPtr_12 into " n 0 R2".
                        referencesFound.OrderByDescending(r => r.Length).ToList().ForEach(reference =>
                            {
                                rawData = rawData.Replace(_REFERENCE_IDENTIFIER + reference, string.Format(_OBJECT_REFERENCE,  _objectMap[reference]));
                            });
                    }
                }

                if (annotation is BaxAnnotation baxAnnotation)
                {
                    // The text is trimmed and its last two characters, taken to be the
                    // dictionary's closing >>, are dropped. This lets /Rotate and /Page be added
                    // inside the dictionary before it is closed again.
                    rawData = new StringBuilder(rawData.ToString().TrimEnd());
                    rawData.Remove(rawData.Length - 2, 2);
                    // The current page's Index attribute is used as a zero-based page number.
                    // Failing that, the annotation's Page is treated as one-based, so Page 3
                    // writes the rotation at index 2 and /Page 2. With neither, the dictionary is
                    // simply closed again.
                    if (int.TryParse(_reader.CurrentPageIndex, out int annPage) && annPage >= 0)
                    {
                        rawData.Append(string.Format("/Rotate {0}", _pageRotations[annPage]));
                        rawData.Append(string.Format("/Page {0}>>", annPage));
                    }
                    else if (baxAnnotation.Page > 0)
                    {
                        rawData.Append(string.Format("/Rotate {0}", _pageRotations[baxAnnotation.Page - 1]));
                        rawData.Append(string.Format("/Page {0}>>", baxAnnotation.Page - 1));
                    }
                    else
                    {
                        rawData.Append(">>");
                    }

                }

                // Avoids a second line break when the text already ends in one; the stream bytes
                // get the same treatment below.
                if (rawData[rawData.Length -1] == '\n')
                {
                    this._fdf.WriteString(rawData.ToString(), false);
                }
                else
                {
                    this._fdf.WriteString(rawData.ToString(), true);
                }
                
                if (annotation.Stream != null && annotation.Stream.Length > 0)
                {
                    if (annotation.Stream[annotation.Stream.Length - 1] == '\n')
                    {
                        this._fdf.Write(annotation.Stream);
                    }
                    else
                    {
                        this._fdf.Write(annotation.Stream);
                        this._fdf.WriteString(Environment.NewLine, false);
                    }
                }

                return true;
            }

            return false;
        }

        public bool EndObject()
        {
            if (_currentIndex != 0)
            {
                _fdf.WriteString("endobj", true);
                // Clearing the open object lets the next StartObject succeed.
                _currentIndex = 0;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The catalog lists the annotation references with the leading space trimmed, e.g.
        /// Annots[2 0 R 4 0 R], and the trailer points Root at object 1.
        /// </summary>
        public void EndFile()
        {
            _fdf.WriteString("1 0 obj", true);
            _fdf.WriteString("<</FDF<</Annots[", false);
            _fdf.WriteString(_annotationsReference.ToString().Trim(), false);
            _fdf.WriteString("]/F()/UF()>>/Type/Catalog>>", true);
            _fdf.WriteString("endobj", true);
            _fdf.WriteString("trailer", true);
            _fdf.WriteString("<</Root 1 0 R>>", true);
            _fdf.WriteString("%%EOF", true);

            _fileClosed = true;
        }

        /// <summary>
        /// After an annotation is written, queued resources are written one by one. Scanning a
        /// resource can queue more resources, so the loop runs until the queue is empty or an id
        /// has no resource. Nothing is drained if the annotation itself was not written.
        /// </summary>
        private void addAnnotation(BaxAnnotation annotation)
        {
            if (ProcessBaxObject(annotation) && _pendingResourceToAdd.Any())
            {
                while (true)
                {
                    if (!_pendingResourceToAdd.Any())
                    {
                        break;
                    }
                    var nextResourceId = _pendingResourceToAdd.Dequeue();
                    if (nextResourceId == null || !_reader.Resources.TryGetValue(nextResourceId, out BaxResource tobeProcessed))
                    {
                        break;
                    }
                    this.ProcessBaxObject(tobeProcessed);
                }
            }
        }

        /// <summary>
        /// Returns the existing number for a known id, or assigns the next free number and reports
        /// the id as new.
        /// </summary>
        private int objectIdentifier(string objectId, out bool rootObject)
        {
            rootObject = false;
            if (!_objectMap.TryGetValue(objectId, out int objectNumber))
            {
                rootObject = true;
                _objectMap[objectId] = objectNumber = _objectIndex++;
            }

            return objectNumber;
        }

        private void scanDictionary(PdfDictionary dictionary, List<string> references)
        {
            PdfKeyValue obj;
            for (int index = 0; dictionary.Count > index; index++)
            {
                obj = dictionary.KeyValueArray[index];
                var value = obj.Value;
                scanObject(value, references);
            }
        }

        /// <summary>
        /// Collects every pointer id, found anywhere in nested dictionaries and arrays, that names
        /// a known resource. The first time an id is seen it gets an object number and is queued
        /// for writing. Later sightings are only added to references, so they are still rewritten
        /// in the text.
        /// </summary>
        private void scanObject(PdfBase pdfBase, List<string> references)
        {
            switch (pdfBase)
            {
                case PdfName item:
                    if (!string.IsNullOrEmpty(item.NameValue) && item.NameValue.StartsWith(_REFERENCE_IDENTIFIER))
                    {
                        var objectId = item.NameValue.Replace(_REFERENCE_IDENTIFIER, "");
                        if (_reader.Resources.ContainsKey(objectId) && !_usedResources.Contains(objectId))
                        {
                            objectIdentifier(objectId, out bool rootObj);
                            _usedResources.Add(objectId);
                            _pendingResourceToAdd.Enqueue(objectId);

                        }
                        if (_reader.Resources.ContainsKey(objectId)) references.Add(objectId);
                    }
                    break;
                case PdfDictionary item:
                    this.scanDictionary(item, references);
                    break;
                case PdfArray item:
                    var array = item;
                    for (int i = 0; i < array.Items.Count; i++)
                    {
                        var dicValue = array.Items[i];
                        scanObject(dicValue, references);
                    }
                    break;
                default:
                    return;
            }
        }
    }
}
