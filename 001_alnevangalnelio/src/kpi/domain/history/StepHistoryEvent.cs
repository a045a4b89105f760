/*
 * One entry in a step history, kept entirely in its property collection. It records who acted
 * (user, contact and contact company), when it happened, the from and to step labels, and whether
 * a profile image exists. Each value has a getter and a chaining setter of the same name, and both
 * read and write a single property key, so the whole event travels with its properties.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.kpi.domain.history
{
    public class StepHistoryEvent : Propertied
    {
        public string ContactLabel()
        {
            return Properties.String("ContactLabel");
        }

        public StepHistoryEvent ContactLabel(string contactLabel)
        {
            Properties.String("ContactLabel", contactLabel);
            return this;
        }

        public string ContactCompanyLabel() {
            return Properties.String("ContactCompanyLabel");
        }

        public StepHistoryEvent ContactCompanyLabel(string contactCompanyLabel) {
            Properties.String("ContactCompanyLabel", contactCompanyLabel);
            return this;
        }


        /// <summary>
        /// Returns null when CreatedDateTime was never set or loaded, rather than a default date.
        /// </summary>
        public DateTime? CreatedDateTime()
        {
            return Properties.DateTimeOrDefault("CreatedDateTime", null);
        }

        /// <summary>
        /// Takes a non-nullable DateTime, so a stored date cannot be cleared back to null through
        /// this setter.
        /// </summary>
        public StepHistoryEvent CreatedDateTime(DateTime createdDateTime)
        {
            Properties.DateTime("CreatedDateTime", createdDateTime);
            return this;
        }

        /// <summary>
        /// Reads a nullable bool with a null default and then takes .Value. The key must therefore
        /// be present, either set through HasProfileImage(bool) or loaded with the properties, or
        /// .Value throws InvalidOperationException.
        /// </summary>
        public bool HasProfileImage()
        {
            return Properties.BoolOrDefault("HasProfileImage", null).Value;
        }

        public StepHistoryEvent HasProfileImage(bool hasProfileImage)
        {
            Properties.Bool("HasProfileImage", hasProfileImage);
            return this;
        }

        public string StepLabel()
        {
            return Properties.String("StepLabel");
        }

        public StepHistoryEvent StepLabel(string stepLabel)
        {
            Properties.String("StepLabel", stepLabel);
            return this;
        }

        public string StepToLabel()
        {
            return Properties.String("StepToLabel");
        }

        public StepHistoryEvent StepToLabel(string stepToLabel)
        {
            Properties.String("StepToLabel", stepToLabel);
            return this;
        }

        public string Username()
        {
            return Properties.String("Username");
        }

        /// <summary>
        /// Like every setter here, writes the key and returns this for chaining.
        /// </summary>
        public StepHistoryEvent Username(string username)
        {
            Properties.String("Username", username);
            return this;
        }

        #region Constructors

        public StepHistoryEvent() : base("StepHistoryEvent")
        {
        }

        /// <summary>
        /// Wraps an existing property collection, so every getter reads the keys it already holds.
        /// </summary>
        public StepHistoryEvent(PropertyCollection properties)
            : base(properties)
        {
        }

        #endregion
    }
}
