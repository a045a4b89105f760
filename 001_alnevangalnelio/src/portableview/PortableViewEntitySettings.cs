/*
 * Holds which template a portable view uses for an entity, identified by an EntityKey, together
 * with a custom flag and optional template file data.
 */
using alnevan.galnelio.entity;
using System;

using alnevan.galnelio.file;

namespace alnevan.galnelio.portableview
{
    public class PortableViewEntitySettings
    {

        private EntityKey _key;
        private String _portableViewName;
        private String _templateName;



        public PortableViewEntitySettings()
        {
        }

        /// <summary>
        /// Only Key is taken from settings. When copyKeys is false or the source key is null, a new
        /// EntityKey is created, so the copy gets its own identity.
        /// </summary>
        public PortableViewEntitySettings(PortableViewEntitySettings settings, bool copyKeys)
        {
           
            Key = copyKeys && settings.Key != null ? settings.Key : new EntityKey();
        }


        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public String PortableViewName
        {
            get { return _portableViewName; }
            set { _portableViewName = value; }
        }

        public String TemplateName
        {
            get { return _templateName; }
            set { _templateName = value; }
        }

        public bool IsCustom { get; set; }

        public FileItem TemplateData { get; set; }
    }
}
