/*
 * Describes a stored portable view template as an app resource: its key, label, template type,
 * file data, and the view and app it belongs to. The Loader attribute ties the type to
 * PortableViewTemplateLoader, which the controller uses to turn lists of templates into XML and
 * back.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.portableview.loader;
using System;

using alnevan.galnelio.file;


namespace alnevan.galnelio.portableview
{
    [Loader(typeof(PortableViewTemplateLoader))]
    public class PortableViewTemplate : AppResourceBase
    {


        /// <summary>
        /// Two pairs of constants, each a label key and a bracketed placeholder string, one pair
        /// for the default report and one for inherit.
        /// </summary>
        public const String LabelDefaultReport = "Label_DefaultReport";
        public const String DefaultReportLabel = "[DefaultReportLabel]";
        public const String LabelInheritTemplate = "Label_Inherit";
        public const String InheritTemplateLabel = "[InheritLabel]";


        private EntityKey _key;
        private String _label;
        private PortableViewTemplateType _templateType;
        private FileItem _templateData;
        private String _portableViewName;
        private String _portableViewLabel;
        private String _appName;


        /// <summary>
        /// A new template always starts with a fresh EntityKey, so Key is non-null unless it is set
        /// to null later.
        /// </summary>
        public PortableViewTemplate()
        {
            this.Key = new EntityKey();
        }

        /// <summary>
        /// Only Key is taken from template; when copyKeys is false or the source key is null, a new
        /// EntityKey is created instead.
        /// </summary>
        public PortableViewTemplate(PortableViewTemplate template, bool copyKeys)
        {
            Key = copyKeys && template.Key != null ? template.Key : new EntityKey();
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public String Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public PortableViewTemplateType TemplateType
        {
            get { return _templateType; }
            set { _templateType = value; }
        }

        public FileItem TemplateData
        {
            get { return _templateData; }
            set { _templateData = value; }
        }

        public String PortableViewName
        {
            get { return _portableViewName; }
            set { _portableViewName = value; }
        }

        public String PortableViewLabel
        {
            get { return _portableViewLabel; }
            set { _portableViewLabel = value; }
        }
        public String AppName
        {
            get { return _appName; }
            set { _appName = value; }
        }
     
      }
}
