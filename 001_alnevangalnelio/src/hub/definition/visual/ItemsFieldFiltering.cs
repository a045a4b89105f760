/*
 * Holds the filtering settings of an items field: an optional enabled flag and a path, each stored
 * under a fixed key with a chainable setter. An ItemsField keeps it as a child property collection
 * under "Filtering" and wraps it again when the field is loaded.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ItemsFieldFiltering : Propertied
    {
        [Bindable(true)]
        public bool? IsEnabled()
        {
            // Stays null when no IsEnabled value is stored, so "not set" can be told apart from an
            // explicit false.
            return Properties.BoolOrDefault(Names.IsEnabled, null);
        }

        public ItemsFieldFiltering IsEnabled(bool? isEnabled)
        {
            // Writing null stores a null flag, which the getter then reads back as null.
            Properties.Bool(Names.IsEnabled, isEnabled);

            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public ItemsFieldFiltering Path(string path)
        {
            Properties.String(Names.Path, path);

            return this;
        }


        /// <summary>
        /// Создаёт новый экземпляр <see cref="ItemsFieldFiltering"/>.
        /// </summary>
        /// <param name="name">Имя</param>
        public ItemsFieldFiltering(string name)
            : base(name)
        { }

        /// <summary>
        /// Создаёт новый экземпляр <see cref="ItemsFieldFiltering"/>.
        /// </summary>
        /// <param name="properties">Коллекция свойств</param>
        public ItemsFieldFiltering(PropertyCollection properties)
            : base(properties)
        { }



        protected static class Names
        {
            public const string Filtering = "Filtering";
            public const string IsEnabled = "IsEnabled";
            public const string Path = "Path";
        }
    }
}
