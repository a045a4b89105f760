/*
 * DirectiveSet is a property-backed entry with a name, a source ("From") and an update mode, plus
 * a collection type for lists of such entries. Loading goes through Create, which picks the
 * concrete subclass from the stored node's name, and DirectiveSetCollection uses that factory for
 * every entry it builds. Setters write straight into the PropertyCollection and return the
 * instance for chaining.
 */
using System.ComponentModel;
using alnevan.generators;
using alnevan.galnelio.app.supplement;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder;

namespace alnevan.galnelio.App.supplement
{
    [StringProperty("Name")]
    [StringProperty("From")]
    [Property<UpdateMode>("Mode")]
    [Bindable(true)]
    public class DirectiveSet : Propertied, IBuild
    {
        public DirectiveSet(string name)
            : base(name)
        {
        }

        public static DirectiveSet Create(PropertyCollection properties)
        {
            // The node name selects the subclass: a node named "Add" yields an AddDirectiveSet,
            // and every other name, for example "Update", falls through to null.
            switch (properties.PropertyName)
            {
                case "Add":
                    return new AddDirectiveSet(properties);
            }

            return null;
        }

        public DirectiveSet()
            : base("DirectiveSet")
        {
        }

        public DirectiveSet(PropertyCollection properties)
            : base(properties)
        {
        }

        #region Properties

        [Bindable(true)]
        public string Name()
        {
            return Properties.String("Name");
        }

        public DirectiveSet Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        [Bindable(true)]
        public string From()
        {
            return Properties.String("From");
        }

        public DirectiveSet From(string from)
        {
            Properties.String("From", from);
            return this;
        }

        [Bindable(true)]
        public UpdateMode Mode()
        {
            // When no mode is stored the getter returns UpdateMode.Default rather than failing.
            return Properties.EnumOrDefault<UpdateMode>("Mode", UpdateMode.Default);
        }

        public DirectiveSet Mode(UpdateMode mode)
        {
            Properties.Enum<UpdateMode>("Mode", mode);
            return this;
        }


        #endregion

        #region Overrides

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
        }
        #endregion
        #region IBuild
        /// <summary>
        /// Holds no child collections, so there is nothing to create before a build.
        /// </summary>
        void IBuild.Prepare()
        {
        }
        #endregion
    };

    public class DirectiveSetCollection : PropertiedCollection<DirectiveSet>
    {
        public DirectiveSetCollection(string collectionName)
            : base(collectionName, DirectiveSet.Create)
        {
        }

        public DirectiveSetCollection(PropertyCollection properties)
            : base(properties, DirectiveSet.Create)
        {
        }
    }
}
