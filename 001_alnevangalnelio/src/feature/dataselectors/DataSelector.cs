/*
 * DataSelector is a property-backed record with four string attributes: AppName, AppLabel, Name
 * and Description. They are exposed as getter/setter pairs, and each setter returns this for
 * chaining. Parse builds a selector from HTML-encoded XML text through
 * DataSelectorCollection.CreateDataSelector. The abstract generic DataSelector<T> exposes the same
 * members again: its setters return DataSelector<T> and are virtual, and each one delegates to the
 * base setter that writes the property.
 */
using System.ComponentModel;
using System.Xml.Linq;
using alnevan.galnelio.property;
using System.Net;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.feature.dataselectors
{
    [Bindable(true)]
    public class DataSelector: Propertied
    {
        public DataSelector() 
            : base("DataSelector")
        {
        }

        public DataSelector(string name)
            : base(name)
        {
        }

        public DataSelector(PropertyCollection properties)
            :base(properties)
        {
        }

        #region Builder
        [Bindable(true)]
        [AppNameEditor(false)]
        public string AppName()
        {
            return Properties.String("AppName");
        }

        public DataSelector AppName(string appName)
        {
            Properties.String("AppName", appName);

            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string AppLabel()
        {
            return Properties.String("AppLabel");
        }

        public DataSelector AppLabel(string appLabel)
        {
            Properties.String("AppLabel", appLabel);

            return this;
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public DataSelector Name(string name)
        {
            Properties.String("Name", name);

            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Description()
        {
            return Properties.String("Description");
        }

        public DataSelector Description(string description)
        {
            Properties.String("Description", description);

            return this;
        }

        #endregion

        #region Load
        /// <summary>
        /// Create DataSelector from XML
        /// </summary>
        public static DataSelector Parse(string content)
        {
            // The text is HTML-decoded before parsing, so escaped markup becomes parseable XML.
            // Example: "&lt;DataSelector/&gt;" decodes to "<DataSelector/>".
            string decodedContent = WebUtility.HtmlDecode(content);

            // An exception thrown while parsing or creating is caught, and the method then returns
            // null. A null result therefore covers malformed XML and failed creation alike.
            try
            {
                XElement dataSelectorCollectionXML = XElement.Parse(decodedContent);

                PropertyCollection dataSelectorCollection = new PropertyCollection(dataSelectorCollectionXML, "", null, null);

                return DataSelectorCollection.CreateDataSelector(dataSelectorCollection);
            }
            catch
            {
            }
            return null;
            
        }

        #endregion

    }

    public abstract class DataSelector<T> : DataSelector
    {
        #region Builder

        /// <summary>
        /// Hides the base getter with the same result.
        /// </summary>
        public new string Name()
        {
            return base.Name();
        }

        /// <summary>
        /// Writes through the base setter, so the value ends up in the same property as on
        /// DataSelector, and returns this typed as DataSelector&lt;T&gt;.
        /// </summary>
        public virtual DataSelector<T> Name(string name)
        {
            base.Name(name);

            return this;
        }

        public new string Description()
        {
            return base.Description();
        }

        public virtual DataSelector<T> Description(string description)
        {
            base.Description(description);

            return this;

        }

        public new string AppName()
        {
            return base.AppName();
        }

        public virtual DataSelector<T> AppName(string appName)
        {
            base.AppName(appName);

            return this;
        }

        public new string AppLabel()
        {
            return base.AppLabel();
        }

        public virtual DataSelector<T> AppLabel(string appLabel)
        {
            base.AppLabel(appLabel);

            return this;
        }

        #endregion

        #region Constructors
        public DataSelector()
            :base()
        {
        }

        public DataSelector(string name)
            : base(name)
        {
        }

        public DataSelector(PropertyCollection properties)
            : base(properties)
        {
        }

        #endregion
    }
}
