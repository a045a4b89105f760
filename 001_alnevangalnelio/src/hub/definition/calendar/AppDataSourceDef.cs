/*
 * Describes a calendar data source that reads entries from an app, held as plain string settings
 * plus four nested DataSourceField objects. Each nested field is kept both in a private field and
 * as a child property collection. When the object is loaded from properties, onPropertiesSet
 * rebuilds the private fields from those children. The name "App" given to new instances is the
 * case DataSourceDefFactory maps back to this class.
 */
using System;

using alnevan.galnelio.collection;
using alnevan.galnelio.entity;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.calendar {
    public class AppDataSourceDef : DataSourceDef {
        public string AppName() {
            return Properties.String("AppName");
        }

        public AppDataSourceDef AppName(string appName) {
            Properties.String("AppName", appName);

            return this;
        }

        public string DataSourceName() {
            return Properties.String("DataSourceName");
        }

        public AppDataSourceDef DataSourceName(string dataSourceName) {
            Properties.String("DataSourceName", dataSourceName);

            return this;
        }

        /// <summary>
        /// The string DatePath and the DateField object are stored under separate keys, and neither
        /// setter updates the other; the same holds for the description, subtitle and title pairs.
        /// </summary>
        public string DatePath() {
            return Properties.String("DatePath");
        }

        public AppDataSourceDef DatePath(string datePath) {
            Properties.String("DatePath", datePath);

            return this;
        }

        public string DatePathLabel() {
            return Properties.String("DatePathLabel");
        }

        public AppDataSourceDef DatePathLabel(string datePathLabel) {
            Properties.String("DatePathLabel", datePathLabel);

            return this;
        }

        /// <summary>
        /// Cached wrapper over the "DateField" child collection; it is null until set by its setter
        /// or rebuilt in onPropertiesSet.
        /// </summary>
        private DataSourceField _dateField;

        public DataSourceField DateField() {
            return _dateField;
        }

        /// <summary>
        /// Updates both the cached wrapper and the stored child, so the next load from properties
        /// reproduces it; a null argument passes null properties along.
        /// </summary>
        public AppDataSourceDef DateField(DataSourceField dateField) {
            _dateField = dateField;

            Properties.Properties("DateField", dateField?.Properties);

            return this;
        }

        public string DescriptionPath() {
            return Properties.String("DescriptionPath");
        }

        public AppDataSourceDef DescriptionPath(string descriptionPath) {
            Properties.String("DescriptionPath", descriptionPath);

            return this;
        }

        /// <summary>
        /// Cached wrapper for the "DescriptionField" child, kept in step by its setter and by
        /// onPropertiesSet.
        /// </summary>
        private DataSourceField _descriptionField;

        public DataSourceField DescriptionField() {
            return _descriptionField;
        }

        public AppDataSourceDef DescriptionField(DataSourceField descriptionField) {
            _descriptionField = descriptionField;

            Properties.Properties("DescriptionField", descriptionField?.Properties);

            return this;
        }

        public string EntityDef() {
            return Properties.String("EntityDef");
        }

        public AppDataSourceDef EntityDef(string entityDef) {
            Properties.String("EntityDef", entityDef);

            return this;
        }

        /// <summary>
        /// Returns false both when the flag is stored as false and when it is absent.
        /// </summary>
        public bool IncludeChildPartitions() {
            return Properties.BoolOrDefault("IncludeChildPartitions", false) ?? false;
        }

        public AppDataSourceDef IncludeChildPartitions(bool includeChildPartitions) {
            Properties.Bool("IncludeChildPartitions", includeChildPartitions);

            return this;
        }

        public string ListName() {
            return Properties.String("ListName");
        }

        public AppDataSourceDef ListName(string listName) {
            Properties.String("ListName", listName);

            return this;
        }

        public string SubtitlePath() {
            return Properties.String("SubtitlePath");
        }

        public AppDataSourceDef SubtitlePath(string subtitlePath) {
            Properties.String("SubtitlePath", subtitlePath);

            return this;
        }

        /// <summary>
        /// Cached wrapper for the "SubtitleField" child, kept in step by its setter and by
        /// onPropertiesSet.
        /// </summary>
        private DataSourceField _subtitleField;

        public DataSourceField SubtitleField() {
            return _subtitleField;
        }

        public AppDataSourceDef SubtitleField(DataSourceField subtitleField) {
            _subtitleField = subtitleField;

            Properties.Properties("SubtitleField", subtitleField?.Properties);

            return this;
        }

        public string TitlePath() {
            return Properties.String("TitlePath");
        }

        public AppDataSourceDef TitlePath(string titlePath) {
            Properties.String("TitlePath", titlePath);

            return this;
        }

        /// <summary>
        /// Cached wrapper for the "TitleField" child, kept in step by its setter and by
        /// onPropertiesSet.
        /// </summary>
        private DataSourceField _titleField;

        public DataSourceField TitleField() {
            return _titleField;
        }

        public AppDataSourceDef TitleField(DataSourceField titleField) {
            _titleField = titleField;

            Properties.Properties("TitleField", titleField?.Properties);

            return this;
        }

        /// <summary>
        /// The name "App" must stay equal to the factory's case, so that stored instances are
        /// recreated as this class.
        /// </summary>
        public AppDataSourceDef() : base("App") { }

        public AppDataSourceDef(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Each field is assigned only when its child collection exists, so a missing child leaves
        /// the wrapper as it was, which is null on a fresh instance.
        /// </summary>
        protected override void onPropertiesSet() {
            base.onPropertiesSet();

            PropertyCollection dateFieldProps = Properties.Properties("DateField");
            if (dateFieldProps != null) {
                _dateField = new DataSourceField(dateFieldProps);
            }

            PropertyCollection descriptionFieldProps = Properties.Properties("DescriptionField");
            if (descriptionFieldProps != null) {
                _descriptionField = new DataSourceField(descriptionFieldProps);
            }

            PropertyCollection subtitleFieldProps = Properties.Properties("SubtitleField");
            if (subtitleFieldProps != null) {
                _subtitleField = new DataSourceField(subtitleFieldProps);
            }

            PropertyCollection titleFieldProps = Properties.Properties("TitleField");
            if (titleFieldProps != null) {
                _titleField = new DataSourceField(titleFieldProps);
            }
        }
    }
}
