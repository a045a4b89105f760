/*
 * Holds the sorting settings of an items field: an optional enabled flag and a path with chainable
 * setters. An ItemsField stores it as a child collection under "Sorting" and re-wraps it in
 * onPropertiesSet.
 */
using System;
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;

using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class ItemsFieldSorting : Propertied
    {
        [Bindable(true)]
        public bool? IsEnabled()
        {
            // Null means sorting was never configured here, which is different from an explicit
            // false.
            return Properties.BoolOrDefault(Names.IsEnabled, null);
        }

        public ItemsFieldSorting IsEnabled(bool? isEnabled)
        {
            Properties.Bool(Names.IsEnabled, isEnabled);

            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            // The column path used for sorting, kept separately from the field's own Path.
            return Properties.String(Names.Path);
        }

        public ItemsFieldSorting Path(string path)
        {
            Properties.String(Names.Path, path);

            return this;
        }
            
        /// <summary>
        /// Создаёт новый экземпляр <see cref="ItemsFieldSorting"/>.
        /// </summary>
        /// <param name="name">Имя</param>
        public ItemsFieldSorting(string name)
            : base(name)
        { }

        /// <summary>
        /// Создаёт новый экземпляр <see cref="ItemsFieldSorting"/>.
        /// </summary>
        /// <param name="properties">Коллекция свойств</param>
        public ItemsFieldSorting(PropertyCollection properties)
            : base(properties)
        { }

        protected static class Names
        {
            public const string Sorting = "Sorting";
            public const string IsEnabled = "IsEnabled";
            public const string Path = "Path";
        }
    }
}
