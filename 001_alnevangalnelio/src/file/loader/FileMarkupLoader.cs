/*
 * Converts a FileMarkup, made of a file GUID, a file version id, an entity key and a data string,
 * to and from XML, with the key handled by a nested EntityKeyLoader.
 */
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file.loader
{
    public class FileMarkupLoader : LoaderBase<FileMarkup>
    {
        /// <summary>
        /// These are static, so every FileMarkupLoader shares one EntityKeyLoader and one
        /// EntityLoader, built once by the static constructor. The EntityLoader is given a null
        /// session.
        /// </summary>
        private static EntityKeyLoader _entityKeyLoader;
        private static EntityLoader _entityLoader;

        static FileMarkupLoader()
        {
            _entityKeyLoader = new EntityKeyLoader();
            _entityLoader = new EntityLoader(null);
        }

        public FileMarkupLoader()
            : base("Markup", "Markups")
        {        
        }

        protected override void createFromXml(XElement fileMarkupXml, FileMarkup fileMarkup)
        {
            fileMarkup.FileGuid = fileMarkupXml.GetGuid("FileGuid");
            fileMarkup.FileVersionId = fileMarkupXml.GetLong("FileVersionId");
            
            // A missing "Key" element leaves Key unset. The writer adds the key through CreateXml
            // with no element name, so the round trip relies on that default name being "Key".
            var keyElement = fileMarkupXml.Element("Key");
            if (keyElement != null)
            {
                fileMarkup.Key = _entityKeyLoader.CreateFromXml(keyElement);
            }

            fileMarkup.Data = fileMarkupXml.GetString("Data");
        }

        protected override void createXml(FileMarkup fileMarkup, XElement fileMarkupXml)
        {
            fileMarkupXml.SetValue("FileGuid", fileMarkup.FileGuid);
            fileMarkupXml.SetValue("FileVersionId", fileMarkup.FileVersionId);
            fileMarkupXml.SetValue("Data", fileMarkup.Data);
            fileMarkupXml.Add(_entityKeyLoader.CreateXml(fileMarkup.Key));
        }
    }
}
