/*
 * Describes one logo option that a portable view can offer: a key, a label, a logo type and an
 * attribute path, plus the Name it inherits from AppResourceBase. The Loader attribute ties the
 * type to LogoOptionLoader, and the copy constructor lets callers choose whether the copy keeps
 * the source key.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.portableview.loader;

namespace alnevan.galnelio.portableview
{
    /// <summary>
    /// The Loader attribute names the loader type used to populate instances of this resource.
    /// </summary>
    [Loader(typeof(LogoOptionLoader))]
    public class LogoOption : AppResourceBase
    {
        public const string InheritOptionName = "InheritOption";
        public const string InheritOptionLabel = "[InheritLabel]";
        public const string LabelInheritOption = "Label_Inherit";

        private EntityKey _key;
        private string _label;
        private PortableViewLogoType _type;
        private string _attributePath;

        public LogoOption()
        {
            this.Key = new EntityKey();
        }

        public LogoOption(
            LogoOption logoOption,
            bool copyKeys)
        {
            // The source key is kept only when copyKeys is true and the source has a key; any
            // other case gets a new EntityKey, so a copy never has a null Key.
            this.Key = (copyKeys && logoOption.Key != null) ? logoOption.Key : new EntityKey();
            // Name is declared on AppResourceBase, not in this class.
            this.Name = logoOption.Name;
            this.Label = logoOption.Label;
            this.Type = logoOption.Type;
            this.AttributePath = logoOption.AttributePath;
        }

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public PortableViewLogoType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string AttributePath
        {
            get { return _attributePath; }
            set { _attributePath = value; }
        }
    }
}
