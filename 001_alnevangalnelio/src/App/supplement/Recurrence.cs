/*
 * Stores a recurrence change with a name, a source ("From"), an update mode and an optional
 * internal part, all in the property collection. The internal part is cached in a field alongside
 * its stored "Internal" child. The setter writes both, and onPropertiesSet restores the cache when
 * the properties are loaded. Create chooses the concrete subclass from the collection's name.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.supplement
{
    /// <summary>
    /// Base for a recurrence change, named "Add" or "Copy".
    /// </summary>
    public abstract class Recurrence : Propertied
    {
        internal class Names
        {
        }

        /// <summary>
        /// Null until Internal(...) is called or a stored "Internal" child is found on load.
        /// </summary>
        private RecurrenceInternal _internal = null;
        public String Name()
        {
            return Properties.String("Name");
        }
        public Recurrence Name(String name)
        {
            Properties.String("Name", name);
            return this;
        }
        public String From()
        {
            return Properties.String("From");
        }
        public Recurrence From(String from)
        {
            Properties.String("From", from);
            return this;
        }
        public UpdateMode? Mode()
        {
            return Properties.EnumOrNull<UpdateMode>("Mode");
        }
        /// <summary>
        /// Stores any string as given, while the getter reads it back as a nullable UpdateMode, so
        /// the two sides use different types.
        /// </summary>
        public Recurrence Mode(String mode)
        {
            Properties.String("Mode", mode);
            return this;
        }
        public RecurrenceInternal Internal()
        {
            return _internal;
        }
        /// <summary>
        /// Stores the child's properties and caches the object; passing null clears both. The cache
        /// is rebuilt from the stored "Internal" child on load.
        /// </summary>
        public Recurrence Internal(RecurrenceInternal internal_param)
        {
            Properties.Properties("Internal", internal_param?.Properties);
            _internal = internal_param;
            return this;
        }

        public Recurrence(String name) : base(name) { }
        public Recurrence(PropertyCollection properties) : base(properties) { }

        public static Recurrence Create(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case "Add":
                    return new AddRecurrence(properties);
                case "Copy":
                    return new CopyRecurrence(properties);
            }
            // Other names, and names that differ only in letter case, return null.
            return null;
        }
        protected override void onPropertiesSet() 
        {
            // Base runs first. The cache is then set only when an "Internal" child exists;
            // otherwise any earlier value stays.
            base.onPropertiesSet();
            var p = Properties.Properties("Internal");
            if (p != null)
            {
                _internal = new RecurrenceInternal(p);
            }
        }
    }
}
