/*
 * Loads an FDF file into numbered indirect objects and works out which page each object belongs
 * to. Opening checks the header and the trailing %%EOF marker. parseFile then reads every object
 * up to the trailer, finds the root and its annotation list, and lays the objects out in
 * ObjectArray by object number. scanFdf walks each object's references and builds a reverse map
 * from each referenced number to the objects pointing at it. It also pushes annotation pages down
 * the reference graph, settling objects whose pages come only from their references in repeated
 * passes. OrderedObjects, PageFor, IsAnnotation and ReIndexObject read the maps filled here, so
 * they need a completed open first.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.pdf.fdfReading.PdfCos
{
    public class FdfDocument : BaseDocument
    {
        public static readonly string VersionNumber = "3.0.0";
        public static readonly string VersionDate = "2022/03/05"; // yyyy/mm/dd
        /// <summary>
        /// Reverse reference map from an object number to the objects whose contents reference it;
        /// scanFdf fills it and ReIndexObject reads it to find the references to rewrite.
        /// </summary>
        private Dictionary<int, HashSet<PdfIndirectObject>> _referencesToObject;
        /// <summary>
        /// Indexes already renumbered by ReIndexObject; created lazily on the first call.
        /// </summary>
        private HashSet<int> _remappedObjecs;

        /// <summary>
        /// Object number to page: the root gets 0, empty objects int.MinValue, annotations their
        /// /Page value, and other objects a page inherited through references.
        /// </summary>
        internal Dictionary<int, int> ObjectsPage { get; private set; }
        /// <summary>
        /// Object numbers listed in the root's /FDF /Annots array.
        /// </summary>
        internal HashSet<int> Annotations { get; private set; }
        /// <summary>
        /// Taken from the trailer's /Root reference; it stays 0 when no trailer is read, and
        /// parseFile always leaves its ObjectArray slot null.
        /// </summary>
        public int RootIndex { get; private set; }

        /// <summary>
        /// Files need to be released after the use
        /// </summary>
        public bool OpenFdfFile(string FileName)
        {
            // The extension check ignores case, so "form.FDF" passes; both checks throw
            // ArgumentException rather than returning false.
            if (!FileName.EndsWith(".fdf", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("PDF file must have .fdf extension");
            }

            if (!File.Exists(FileName))
            {
                throw new ArgumentException("FDF file does not exist");
            }
            this.FileName = FileName;
            // The stream belongs to the BinaryReader created next, and Dispose closes it by
            // closing that reader; FileShare.Read still lets other readers open the file.
            var fileStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            return OpenFdfFile(fileStream);
        }

        /// <summary>
        /// ValidateFDFfile reads from the stream's current position and returns an offset counted
        /// from there, which scanFdf then uses as the first object position, so a stream at offset
        /// 0 is expected. Bad input surfaces as exceptions, not as false.
        /// </summary>
        public bool OpenFdfFile(FileStream fileStream)
        {
            PdfBinaryReader = new BinaryReader(fileStream, Encoding.UTF8);
            ParseFile = new PdfFileParser(this);

            var nextObject = ValidateFDFfile();
            scanFdf(nextObject);
            return true;
        }

        /// <summary>
        /// Renumbers the object in slot currentIndex and rewrites references to it in the
        /// dictionaries of its recorded referrers; referrers without a dictionary are skipped. The
        /// slot itself is not moved, so later calls still use the old index. Example:
        /// ReIndexObject(7, 3) gives object 7 the number 3 and turns each reference to 7 into a
        /// reference to 3. The index is recorded as remapped only when the reverse map has an entry
        /// for it, and once recorded, repeat calls do nothing.
        /// </summary>
        public void ReIndexObject(int currentIndex, int newIndex)
        {
            if (_remappedObjecs == null)
            {
                _remappedObjecs = new HashSet<int>();
            }
            if (!_remappedObjecs.Contains(currentIndex) && ObjectArray[currentIndex] != null)
            {
                ObjectArray[currentIndex].ObjectNumber = newIndex;
                if (_referencesToObject.TryGetValue(currentIndex, out var referencesToObject))
                {
                    foreach (var objectReferent in referencesToObject)
                    {
                        if (objectReferent.Dictionary != null)
                            updateDictionaryReferences(objectReferent.Dictionary, currentIndex, newIndex);
                    }
                    _remappedObjecs.Add(currentIndex);
                }
            }
        }

        /// <summary>
        /// Sorts the ObjectsPage entries by page, then by object number, and maps each back through
        /// ObjectArray, so objects without a page entry never appear. Example: {5→2, 3→2, 7→1}
        /// yields objects 7, 3, 5; empty objects at int.MinValue come first.
        /// </summary>
        public IEnumerable<PdfIndirectObject> OrderedObjects()
        {
            return ObjectsPage.OrderBy(c => c, new IndirectObjectComparer()).Select(c => ObjectArray[c.Key]);
        }


        public bool IsAnnotation(PdfIndirectObject obj)
        {
            return Annotations.Contains(obj.ObjectNumber);
        }

        /// <summary>
        /// Looks up by the object's current number, so it throws KeyNotFoundException for an object
        /// that never got a page, or for one whose number ReIndexObject has changed.
        /// </summary>
        public int PageFor(PdfIndirectObject obj)
        {
            return ObjectsPage[obj.ObjectNumber];
        }

        /// <summary>
        /// Checks the header in the first 1024 bytes and the %%EOF marker in the last 1024 bytes,
        /// and returns the offset where the first object starts.
        /// </summary>
        private long ValidateFDFfile()
        {
            // The buffer holds min(length, 1024) bytes and is reused for the tail read, so a file
            // shorter than 1024 bytes is read in full both times.
            var buffer = new byte[PdfBinaryReader.BaseStream.Length > 1024 ? 1024 : PdfBinaryReader.BaseStream.Length];

            PdfBinaryReader.Read(buffer, 0, buffer.Length);

            // Leading whitespace is skipped before the signature, and StartPosition records where
            // the header begins.
            var offset = 0;
            while (PdfBase.IsWhiteSpace(buffer[offset])) offset++;
            //Advance the position here to be ready for reading.
            StartPosition = offset;

            // The minor version must be a digit from 0 to 7: "%FDF-1.2" passes and "%FDF-1.8"
            // throws.
            if (buffer[offset] != '%' || buffer[offset + 2] != 'D' || buffer[offset + 3] != 'F'
                   || buffer[offset + 4] != '-' || buffer[offset + 5] != '1' || buffer[offset + 6] != '.'
                   || buffer[offset + 7] < '0' || buffer[offset + 7] > '7')//should be 0-7
            {
                throw new ApplicationException("Invalid PDF file (bad signature: must be %FDF-1.x)");
            }

            while (buffer[offset] != 0x0A && buffer[offset] != 0x0D) { offset++; };
            // CR LF counts as one line end, so the offset lands on the next line's first byte
            // whether lines end in CR, LF or CR LF.
            if (buffer[offset] == 0x0D && offset + 1 < buffer.Length && buffer[offset + 1] == 0x0A) offset++;
            offset++;

            //Still can be mandatory comment marker.
            var returnValue = (long)offset;
            // A second line that starts with % is a comment line and is skipped as well, so the
            // returned start offset moves past it.
            if (buffer[offset] == '%')
            {
                //Skip this line
                while (buffer[offset] != 0x0A && buffer[offset] != 0x0D)
                {
                    offset++;
                }
                if (buffer[offset] == 0x0D && offset + 1 < buffer.Length && buffer[offset + 1] == 0x0A) offset++;
                returnValue = offset + 1;
            }

            // Seeks to the final buffer.Length bytes; for a 5000-byte file that is position 3976.
            PdfBinaryReader.BaseStream.Position = PdfBinaryReader.BaseStream.Length - buffer.Length;

            //Read last part of the document.
            PdfBinaryReader.Read(buffer, 0, buffer.Length);

            //1024 is arbitrary size but EOF should be inside the last 1024 characters
            for (offset = buffer.Length - 1; (offset > 32) && !((buffer[offset] == 'F') && ((buffer[offset - 5] == 0x0a) || (buffer[offset - 5] == 0x0d))
                       && (buffer[offset - 4] == '%') && (buffer[offset - 3] == '%') && (buffer[offset - 2] == 'E') && (buffer[offset - 1] == 'O')); offset--) ;
            // The backward scan looks for CR or LF, then "%%EOF" ending at offset, so trailing
            // bytes such as a final newline are allowed. It stops at index 32 to keep offset-5 in
            // range, and ending at 32 means no marker was found.
            if (offset == 32)
            {
                throw new ApplicationException("Invalid FDF file (Missing %%EOF at end of the file)");
            }

            return returnValue;
        }

        /// <summary>
        /// Visits objects in object-number order to collect references and assign pages. Pages that
        /// depend on objects scanned later are settled afterwards, and unreferenced forms are
        /// linked last.
        /// </summary>
        private void scanFdf(long nextObject)
        {
            var objectsByNumber = new Dictionary<int, PdfIndirectObject>();
            ObjectsPage = new Dictionary<int, int>();
            var internalReferenced = new Dictionary<int, bool>();
            _referencesToObject = new Dictionary<int, HashSet<PdfIndirectObject>>();
            SetFilePosition(nextObject);
            var pendingObjectsWithNoPages = new Dictionary<int, List<int>>();

            // parseFile fills ObjectArray, Annotations and RootIndex, which the loop below depends
            // on, so it must run first.
            var maxIndirectObject = parseFile(nextObject, objectsByNumber, internalReferenced);
            for (int index = 0; index <= maxIndirectObject; index++)
            {
                var obj = ObjectArray[index];
                // Empty objects get page int.MinValue so they sort first; null slots (missing
                // numbers and the root) get nothing here.
                if (obj == null || obj.ObjectType == ObjectType.Empty || obj.ObjectNumber == RootIndex)
                {
                    if (obj != null) ObjectsPage[obj.ObjectNumber] = int.MinValue;
                    continue;
                }
                var referencesInObject = new List<int>();
                var objectPage = -1;

                if (obj.Dictionary != null)
                {
                    // An annotation takes its page from its own integer /Page entry and is marked
                    // referenced because the root lists it; a missing /Type is filled in as
                    // /Annot.
                    if (Annotations.Contains(obj.ObjectNumber))
                    {
                        if (string.IsNullOrEmpty(obj.Dictionary.FindValue("/Type")?.ToName)) obj.Dictionary.AddName("/Type", "/Annot");
                        var pageReference = obj.Dictionary.FindValue("/Page") as PdfInteger;
                        if (pageReference != null)
                        {
                            objectPage = pageReference.IntValue;
                            ObjectsPage[obj.ObjectNumber] = objectPage;
                        }
                        internalReferenced[obj.ObjectNumber] = true;
                    }
                    scanDictionary(ObjectsPage, Annotations, _referencesToObject, obj.Dictionary, referencesInObject);

                    // Without its own /Page, an object can still have a page pushed onto it
                    // earlier by a referrer with a lower object number.
                    if (objectPage == -1 && ObjectsPage.ContainsKey(obj.ObjectNumber))
                    {
                        objectPage = ObjectsPage[obj.ObjectNumber];
                    }
                }
                else if (obj.ObjectType == ObjectType.Other)
                {
                    scanIndividualObject(ObjectsPage, Annotations, _referencesToObject, referencesInObject, obj.Value);
                }

                // An object with no references adds nothing to the graph and gets a page only if
                // some referrer gives it one.
                if (referencesInObject.Any())
                {
                    getReferenceGraph(internalReferenced, pendingObjectsWithNoPages, obj, referencesInObject, objectPage);
                }
                nextObject = PdfBinaryReader.BaseStream.Position;
            }


            // Pending objects point only at referents whose pages were unknown when they were
            // scanned, e.g. object 3 pointing at object 8, which gets its page later.
            if (pendingObjectsWithNoPages.Any())
            {
                assingPendingPages(pendingObjectsWithNoPages);
            }

            //In some cases, because late appending of files (2011 model) , there could be some xObjects that are
            //not referenced by any page like in some test files where the form had a name but also a gStates referencing to ExtGState. 
            sanitaizeUnreferencedObjects(internalReferenced);
        }

        /// <summary>
        /// Reads objects one after another until the trailer keyword or end of input, keyed by
        /// object number; a duplicate number makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private int parseFile(long nextObject, Dictionary<int, PdfIndirectObject> objectsByNumber,
                                                         Dictionary<int, bool> internalReferenced)
        {
            KeyWord keyWordFound;
            int maxIndirectObjetNumber = 0;
            while ((keyWordFound = ParseFile.ParseNextItem().ToKeyWord) != KeyWord.Trailer)
            {
                // NextChar of -1 means end of input; with no trailer, Annotations stays empty and
                // RootIndex stays unset.
                if (ParseFile.NextChar == -1)
                    break;
                var pdfIndirectObject = new PdfIndirectObject(this, -1, (int)nextObject);
                pdfIndirectObject.ReadObject();
                // Every parsed object starts as unreferenced, and later steps flip this to true
                // when something points at it.
                if (!internalReferenced.TryGetValue(pdfIndirectObject.ObjectNumber, out var _))
                {
                    internalReferenced[pdfIndirectObject.ObjectNumber] = false;
                }
                if (pdfIndirectObject.ObjectType == ObjectType.Stream)
                {
                    pdfIndirectObject.GetStreamLength();
                }

                objectsByNumber.Add(pdfIndirectObject.ObjectNumber, pdfIndirectObject);
                maxIndirectObjetNumber = Math.Max(pdfIndirectObject.ObjectNumber, maxIndirectObjetNumber);
                nextObject = PdfBinaryReader.BaseStream.Position;
            }
            Annotations = new HashSet<int>();
            if (keyWordFound == KeyWord.Trailer)
            {
                var trailerDict = ParseFile.ParseNextItem();
                if (trailerDict.IsDictionary)
                {
                    TrailerDict = trailerDict as PdfDictionary;
                }
                if (TrailerDict.FindValue("/Root") is PdfReference rootObject)
                {
                    RootIndex = rootObject.ToObjectRefNo;
                    // The root is placed on page 0 in ObjectsPage.
                    ObjectsPage[RootIndex] = 0;
                    // Only references under the root's /FDF /Annots count as annotations. Cast
                    // throws InvalidCastException if that array holds a non-reference, and a root
                    // number with no parsed object throws KeyNotFoundException.
                    if (objectsByNumber[RootIndex].Dictionary.FindValue("/FDF") is PdfDictionary fdfDict)
                    {
                        if (fdfDict.FindValue("/Annots") is PdfArray annotReferences)
                        {
                            foreach (var reference in annotReferences.ArrayItems.Cast<PdfReference>())
                            {
                                Annotations.Add(reference.ToObjectRefNo);
                            }
                        }
                    }
                }
            }
            // Slots are indexed by object number: with objects 1, 2 and 4 parsed and root 1,
            // ObjectArray is [null, null, obj2, null, obj4].
            ObjectArray = new List<PdfIndirectObject>(maxIndirectObjetNumber + 1);
            for (var index = 0; index <= maxIndirectObjetNumber; index++)
            {
                if (index != RootIndex && objectsByNumber.TryGetValue(index, out var obj))
                {
                    ObjectArray.Add(obj);
                }
                else
                {
                    ObjectArray.Add(null);
                }
            }

            return maxIndirectObjetNumber;
        }

        /// <summary>
        /// Records indirectObject as a referrer of each number it references, marks each referent
        /// as referenced, and passes pages along the references.
        /// </summary>
        private void getReferenceGraph(Dictionary<int, bool> internalReferenced,
                            Dictionary<int, List<int>> pendingObjectsWithNoPages,
                            PdfIndirectObject indirectObject,
                            List<int> references,
                            int objectPage)
        {
            foreach (var referentObject in references)
            {
                if (!_referencesToObject.ContainsKey(referentObject))
                {
                    _referencesToObject[referentObject] = new HashSet<PdfIndirectObject> { indirectObject };
                }
                else
                {
                    _referencesToObject[referentObject].Add(indirectObject);
                }

                internalReferenced[referentObject] = true;

                // A referrer with a page pushes that page onto the referent, keeping the smaller
                // page when the referent already has one. Example: a referent on page 3 with a
                // referrer on page 1 becomes page 1, while a referent on page 0 stays on 0.
                if (objectPage > -1)
                {
                    if (ObjectsPage.TryGetValue(referentObject, out var refePage))
                    {
                        if (referentObject > -1 && refePage < objectPage) // if Dictionary is not page and has smallest page number. 
                        {
                            ObjectsPage[referentObject] = refePage;
                        }
                        else
                        {
                            ObjectsPage[referentObject] = objectPage;
                        }
                    }
                    else
                        ObjectsPage[referentObject] = objectPage;
                }

            }
            // A referrer without a page takes the lowest known page among its referents, so
            // referents on page 2 and on an unknown page give 2. If no referent has a page yet,
            // the referrer is queued with its reference list.
            if (objectPage == -1)
            {
                var m = references.Select(r => { return ObjectsPage.TryGetValue(r, out var p) ? p : int.MaxValue; }).Min();
                if (m < int.MaxValue)
                {
                    ObjectsPage[indirectObject.ObjectNumber] = m;
                }
                else
                {
                    pendingObjectsWithNoPages.Add(indirectObject.ObjectNumber, references);
                }
            }
        }

        /// <summary>
        /// Repeats passes until one settles nothing, because a page found in one pass can settle
        /// objects that wait on it. Example: A waits on B and B waits on C, which has page 4. If A
        /// is visited first, B gets 4 in pass one, A gets it in pass two, and pass three ends the
        /// loop. Objects whose referents never gain a page stay out of ObjectsPage.
        /// </summary>
        private void assingPendingPages(Dictionary<int, List<int>> pendingObjectsWithNoPages)
        {
            bool found = true;
            while (found)
            {
                found = false;
                // The keys are copied with ToList so that entries can be removed inside the loop.
                foreach (var pendingObjectNumber in pendingObjectsWithNoPages.Keys.ToList())
                {
                    var m = pendingObjectsWithNoPages[pendingObjectNumber].Select(r =>
                    {
                        return ObjectsPage.TryGetValue(r, out var p) ? p : int.MaxValue;
                    }).Min();
                    if (m < int.MaxValue)
                    {
                        ObjectsPage[pendingObjectNumber] = m;
                        found = true;
                        pendingObjectsWithNoPages.Remove(pendingObjectNumber);
                    }
                }
            }
        }

        /// <summary>
        /// For each unreferenced non-root Form XObject, finds Patterns it references that an
        /// annotation without /AP also references, and gives that annotation an /AP dictionary
        /// whose /N points at the form.
        /// </summary>
        private void sanitaizeUnreferencedObjects(Dictionary<int, bool> internalReferenced)
        {
            foreach (var pair in internalReferenced)
            {
                if (!pair.Value && pair.Key != RootIndex)
                {
                    var unReferenced = ObjectArray[pair.Key];
                    if (unReferenced.PdfObjectType == "/XObject" && unReferenced.ObjectSubtypeToString() == "/Form")
                    {
                        var toBeReferenced = new Dictionary<int, List<PdfIndirectObject>>();
                        var minPage = int.MaxValue;
                        foreach (var pdfReference in _referencesToObject)
                        {
                            foreach (var reference in pdfReference.Value)
                            {
                                if (reference.ObjectNumber == pair.Key)
                                {
                                    // The Pattern must have an ObjectsPage entry below minPage
                                    // (int.MaxValue); the indexer throws KeyNotFoundException if
                                    // it has none.
                                    if (ObjectArray[pdfReference.Key].PdfObjectType == "/Pattern" && ObjectsPage[pdfReference.Key] < minPage)
                                    {
                                        var annotation = pdfReference.Value.FirstOrDefault(r => Annotations.Contains(r.ObjectNumber));
                                        // Only the first annotation that references the Pattern is
                                        // considered, and only when FindValue reports /AP as
                                        // absent, so existing appearances stay unchanged.
                                        if (annotation != null && annotation.Dictionary.FindValue("/AP") == PdfBase.Empty)
                                        {
                                            var simpleDict = new PdfDictionary();
                                            simpleDict.AddKeyValue("/N", new PdfReference(pair.Key));
                                            annotation.Dictionary.AddDictionary("/AP", simpleDict);
                                            if (!toBeReferenced.ContainsKey(pair.Key))
                                            {
                                                toBeReferenced[pair.Key] = new List<PdfIndirectObject>(new[] { annotation });
                                            }
                                            else
                                            {
                                                toBeReferenced[pair.Key].Add(annotation);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // The reverse map changes only after its enumeration has finished, since
                        // adding keys during that foreach would throw InvalidOperationException.
                        // Recording the annotation as a referrer lets ReIndexObject later rewrite
                        // the new /N reference.
                        if (toBeReferenced.Any())
                        {
                            foreach (var objectToBeReferenced in toBeReferenced)
                            {
                                if (!_referencesToObject.ContainsKey(objectToBeReferenced.Key))
                                {
                                    _referencesToObject[objectToBeReferenced.Key] = new HashSet<PdfIndirectObject>(objectToBeReferenced.Value);
                                }
                                else
                                {
                                    foreach (var item in objectToBeReferenced.Value)
                                    {
                                        _referencesToObject[objectToBeReferenced.Key].Add(item);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects referenced object numbers from every entry except /FDF, recursing into nested
        /// dictionaries through scanIndividualObject.
        /// </summary>
        private static void scanDictionary(
            Dictionary<int, int> indexPage,
            HashSet<int> annotations,
            Dictionary<int, HashSet<PdfIndirectObject>> referencesToObject,
            PdfDictionary dictionary,
            List<int> references)
        {
            foreach (var keyValue in dictionary.KeyValueArray)
            {
                if (keyValue.Key == "/FDF")
                {
                    continue;
                }
                var item = keyValue.Value;
                scanIndividualObject(indexPage, annotations, referencesToObject,
                                        references, item);
            }
        }
        private static void scanIndividualObject(Dictionary<int, int> indexPage,
                                                 HashSet<int> annotations,
                                                 Dictionary<int, HashSet<PdfIndirectObject>> referencesToObject,
                                                 List<int> references, PdfBase keyValueObject)
        {
            // A direct reference counts only when its number is above 0. Array items are taken one
            // level deep: every reference item is added, and dictionaries or arrays nested in an
            // array are not searched.
            if (keyValueObject is PdfReference reference && reference.ToObjectRefNo > 0)
            {
                references.Add(reference.ToObjectRefNo);
            }
            else if (keyValueObject is PdfArray pdfArray)
            {
                references.AddRange(pdfArray.ArrayItems.Where(item => item is PdfReference).Select(item => (item as PdfReference).ToObjectRefNo));
            }
            else if (keyValueObject is PdfDictionary pdfDictionary)
            {
                scanDictionary(indexPage, annotations, referencesToObject, pdfDictionary.ToDictionary, references);
            }
        }

        /// <summary>
        /// Replaces each reference to oldValue with a new reference to newValue, in place, across
        /// dictionary values, top-level array items and nested dictionaries. Dictionaries or arrays
        /// held inside arrays are not searched.
        /// </summary>
        private static void updateDictionaryReferences(PdfDictionary dictionary, int oldValue, int newValue)
        {
            foreach (var kv in dictionary.KeyValueArray)
            {
                if (kv.Value is PdfReference reference)
                {
                    if (reference.ToObjectRefNo == oldValue)
                    {
                        kv.Value = new PdfReference(newValue);
                    }
                }
                else if (kv.Value is PdfArray pdfArray)
                {
                    for (var index = 0; index < pdfArray.Items.Count; index++)
                    {
                        if (pdfArray.Items[index] is PdfReference pdfReference)
                        {
                            if (pdfReference.ToObjectRefNo == oldValue)
                            {
                                pdfArray.Items[index] = new PdfReference(newValue);
                            }
                        }
                    }
                }
                else if (kv.Value is PdfDictionary pdfDictionary)
                {
                    updateDictionaryReferences(pdfDictionary, oldValue, newValue);
                }
            }
        }

        /// <summary>
        /// Orders number→page pairs by page, then by object number; (3, 2) against (5, 2) gives -1,
        /// and equal pairs give 0.
        /// </summary>
        public class IndirectObjectComparer : IComparer<KeyValuePair<int, int>>
        {
            public int Compare(KeyValuePair<int, int> a, KeyValuePair<int, int> b)
            {

                if (a.Value > b.Value) // Compare the pages
                    return 1;

                if (a.Value < b.Value) // Compare the pages
                    return -1;

                if (a.Key > b.Key) // Compare the indices
                    return 1;

                if (a.Key < b.Key) // Compare the indices
                    return -1;

                return 0;
            }
        }

        /// <summary>
        /// Closing the BinaryReader also closes the stream it wraps, and setting it to null makes a
        /// second Dispose call do nothing.
        /// </summary>
        public override void Dispose()
        {
            if (PdfBinaryReader != null)
            {
                PdfBinaryReader.Close();
                PdfBinaryReader = null;
            }

            System.GC.SuppressFinalize(this);
        }
    }
}
