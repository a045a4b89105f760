/*
 * Holds one template part of a portable view: its entity key, template type, part type, the file
 * with the part's data and the app name. The default constructor gives each new part a fresh key.
 * The copy constructor copies the other four values and gives the copy a fresh key unless it is
 * asked to keep the source's key.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.file;
using alnevan.galnelio.loader;
using alnevan.galnelio.portableview.loader;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.portableview
{
    [Bindable(true)]
    [Loader(typeof(PortableViewTemplatePartLoader))]
    public class PortableViewTemplatePart : AppResourceBase
    {

        private EntityKey _key;
        private PortableViewTemplateType _templateType;
        private TemplatePartType _partType;
        private FileItem _partData;
        private string _appName;

        public PortableViewTemplatePart()
        {
            Key = new EntityKey();
        }
        /// <summary>
        /// Builds a duplicate of another part. copyKeys decides whether the duplicate shares the
        /// source's key or gets its own.
        /// </summary>
        public PortableViewTemplatePart(PortableViewTemplatePart part, Boolean copyKeys = false)
        {
            // The source key is reused only when copyKeys is true and the key is not null. In
            // every other case a new EntityKey is made, so Key is not left null; for example,
            // copyKeys true with part.Key null still gets a new key.
            Key = (copyKeys && part.Key != null) ? part.Key : new EntityKey();
            TemplateType = part.TemplateType;
            PartType = part.PartType;
            PartData = part.PartData;
            AppName = part.AppName;
        }

        /// <summary>
        /// Marked not bindable, unlike every other property here.
        /// </summary>
        [Bindable(false)]
        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        [Bindable(true)]
        public PortableViewTemplateType TemplateType
        {
            get { return _templateType; }
            set { _templateType = value; }
        }

        [Bindable(true)]
        public TemplatePartType PartType
        {
            get { return _partType; }
            set { _partType = value; }
        }

        [Bindable(true)]
        public FileItem PartData
        {
            get { return _partData; }
            set { _partData = value; }
        }

        [Bindable(true)]
        [AppNameEditor(false)]
        public string AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }
    }
}
