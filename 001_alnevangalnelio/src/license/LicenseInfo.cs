/*
 * Describes one named license with a display label and the app operations that are unlicensed
 * under it, as a bindable object that can be copied deeply.
 */
using alnevan.galnelio.app;
using alnevan.galnelio.resourcebuilder.attribute;
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.license
{
    [Bindable(true)]
    public class LicenseInfo
    {
        private string _name;

        private string _label;

        /// <summary>
        /// Non-null after either constructor, though the setter accepts null.
        /// </summary>
        private List<AppOperation> _unlicensedOperations;

        [Bindable(true)]
        public string Name { get { return _name; } set { _name = value; } }

        [Bindable(true)]
        [LabelEditor]
        public string Label { get { return _label; } set { _label = value; } }

        [Bindable(true)]
        public List<AppOperation> UnlicensedOperations { get { return _unlicensedOperations; } set { _unlicensedOperations = value; } }

        public LicenseInfo()
        {
            UnlicensedOperations = new List<AppOperation>();
        }

        /// <summary>
        /// Copies a license, making a new AppOperation for each entry so the copy's list can change
        /// without touching the source. A null source list becomes an empty one.
        /// </summary>
        public LicenseInfo(LicenseInfo license)
        {
            this.Name = license.Name;
            this.Label = license.Label;
            this.UnlicensedOperations = new List<AppOperation>();
            if (license.UnlicensedOperations != null)
            {
                foreach (AppOperation appOperation in license.UnlicensedOperations)
                {
                    this.UnlicensedOperations.Add(new AppOperation(appOperation));
                }
            }
        }
    }
}
