/*
 * Reads and writes the three FileSaveOptions values. FileItemLoader uses this loader for a file
 * item's nested "FileSaveOptions" element.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.file.loader
{
    public class FileSaveOptionsLoader : LoaderBase<FileSaveOptions>
    {
        /// <summary>
        /// The base names are "FileSaveOption" and "FileSaveOptions", while FileItemLoader passes
        /// "FileSaveOptions" explicitly when writing.
        /// </summary>
        public FileSaveOptionsLoader() 
            : base("FileSaveOption", "FileSaveOptions")
        {
        }

        protected override void createFromXml(XElement fileSaveOptionsXml, FileSaveOptions fileSaveOptions)
        {
            // IsTransformOperation is the only value given an extra false argument, both here and
            // in createXml; the other two use the plain overloads.
            fileSaveOptions.IsTransformOperation = fileSaveOptionsXml.GetBool("IsTransformOperation",false);
            fileSaveOptions.SaveAsEntity = fileSaveOptionsXml.GetBool("SaveAsEntity");
            fileSaveOptions.SaveOnPartitionId = fileSaveOptionsXml.GetLong("SaveOnPartitionId");
        }

        protected override void createXml(FileSaveOptions fileSaveOptions, XElement fileSaveOptionsXml)
        {
            fileSaveOptionsXml.SetValue("IsTransformOperation", fileSaveOptions.IsTransformOperation, false);
            fileSaveOptionsXml.SetValue("SaveAsEntity", fileSaveOptions.SaveAsEntity);
            fileSaveOptionsXml.SetValue("SaveOnPartitionId", fileSaveOptions.SaveOnPartitionId);
        }
    }
}
