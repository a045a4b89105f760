/*
 * PartsReference is a property-backed entry carrying a name, a source ("From") and an update mode,
 * together with PartsReferenceCollection for ordered lists of them. All three values live directly
 * in the PropertyCollection, with fluent setters that return the instance. Entries are rebuilt
 * through Create, which maps the stored node name to a concrete subclass, and the collection
 * passes that factory to its base.
 */
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.app.supplement;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.App.supplement
{
    [StringProperty("Name")]
    [StringProperty("From")]
    [Property<UpdateMode>("Mode")]
    [Bindable(true)]
    public class PartsReference : Propertied, IBuild
    {
        public PartsReference(string name)
            : base(name)
        {
        }

        public static PartsReference Create(PropertyCollection properties)
        {
            // Only a node named "Add" is recognised and becomes an AddPartsReference; any other
            // name, such as "Remove", makes Create return null.
            switch (properties.PropertyName)
            {
                case "Add":
                    return new AddPartsReference(properties);
            }

            return null;
        }

        public PartsReference()
            : base("PartsReference")
        {
        }

        public PartsReference(PropertyCollection properties)
            : base(properties)
        {
        }

        #region Properties

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public PartsReference Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public string From()
        {
            return Properties.String("From");
        }

        public PartsReference From(string from)
        {
            Properties.String("From", from);
            return this;
        }

        [Bindable(true)]
        public UpdateMode Mode()
        {
            // Missing mode values read back as UpdateMode.Default.
            return Properties.EnumOrDefault<UpdateMode>("Mode", UpdateMode.Default);
        }

        public PartsReference Mode(UpdateMode mode)
        {
            Properties.Enum<UpdateMode>("Mode", mode);
            return this;
        }


        #endregion
        #region Overrides

        /// <summary>
        /// No child wrappers exist here, so this only defers to the base class behaviour.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }
        #endregion
        #region IBuild
        /// <summary>
        /// Left empty because there are no lazily created collections to prepare.
        /// </summary>
        void IBuild.Prepare()
        {
        }
        #endregion
    };

    public class PartsReferenceCollection : PropertiedCollection<PartsReference>
    {
        public PartsReferenceCollection(string collectionName)
            : base(collectionName, PartsReference.Create)
        {
        }

        public PartsReferenceCollection(PropertyCollection properties)
            : base(properties, PartsReference.Create)
        {
        }
    }
}
