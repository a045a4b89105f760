/*
 * Stores an image's name and data as string properties with chainable setters. AppImageCollection
 * wraps each stored item through AppImage.Create.
 */
using System;
using alnevan.galnelio.configuration;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.internals.start
{
    public class AppImage : Propertied
    {
        public string Name()
        {
            return Properties.String("Name");
        }

        public AppImage Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        /// <summary>
        /// Data is held as a plain string; this class does not encode or check it.
        /// </summary>
        public string Data()
        {
            return Properties.String("Data");
        }

        public AppImage Data(string data)
        {
            Properties.String("Data", data);
            return this;
        }

        public AppImage() : base(nameof(AppImage))
        {
        }

        public AppImage(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Passed as the factory to AppImageCollection.
        /// </summary>
        public static AppImage Create(PropertyCollection properties)
        {
            return new AppImage(properties);
        }
    }

    public class AppImageCollection : PropertiedCollection<AppImage>
    {
        public AppImageCollection(string name) : base(name, AppImage.Create)
        {
        }

        public AppImageCollection(PropertyCollection properties) : base(properties, AppImage.Create)
        {
        }
    }
}
