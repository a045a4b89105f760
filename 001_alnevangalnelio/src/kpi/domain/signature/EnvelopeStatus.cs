/*
 * Holds a signature envelope's status, status time and sent time as named entries in the
 * Propertied base's PropertyCollection, each with a fluent setter that returns this for chaining.
 * Recipient statuses live in a nested property collection named RecipientStatuses. That collection
 * is wrapped by a cached RecipientStatusCollection, which is built lazily on the first added
 * recipient or from existing entries in onPropertiesSet.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.signature
{
    public class EnvelopeStatus : Propertied
    {
        /// <summary>
        /// Null until a recipient is added or onPropertiesSet finds a RecipientStatuses entry;
        /// readers go through RecipientStatuses(), which covers the null case.
        /// </summary>
        private RecipientStatusCollection _recipientStatuses;

        public string Status()
        {
            return Properties.String("Status");
        }

        public EnvelopeStatus Status(string status)
        {
            Properties.String("Status", status);
            return this;
        }

        public DateTime? StatusOn()
        {
            return Properties.DateTimeOrDefault("StatusOn");
        }

        public EnvelopeStatus StatusOn(DateTime? statusOn)
        {
            Properties.DateTime("StatusOn", statusOn);
            return this;
        }

        public DateTime? SentOn()
        {
            return Properties.DateTimeOrDefault("SentOn");
        }

        public EnvelopeStatus SentOn(DateTime? sentOn)
        {
            Properties.DateTime("SentOn", sentOn);
            return this;
        }

        public IOrdered<RecipientStatus> RecipientStatuses()
        {
            // With no recipients an empty ordered sequence is returned rather than null.
            return _recipientStatuses ?? OrderedHelper<RecipientStatus>.Empty;
        }

        public EnvelopeStatus RecipientStatus(RecipientStatus recipientStatus)
        {
            if (_recipientStatuses == null)
            {
                // The nested collection is created under RecipientStatuses, the same name
                // onPropertiesSet reads back, so stored recipients are found again when properties
                // are reassigned.
                _recipientStatuses = new RecipientStatusCollection(Properties.New("RecipientStatuses"));
            }

            _recipientStatuses.Add(recipientStatus);
            return this;
        }

        #region Constructors

        public EnvelopeStatus()
            : base("EnvelopeStatus")
        {    
        }

        public EnvelopeStatus(PropertyCollection properties)
            : base(properties)
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var recipientStatuses = Properties.Properties("RecipientStatuses");
            if (recipientStatuses != null)
            {
                _recipientStatuses = new RecipientStatusCollection(recipientStatuses);
            }
        }

        #endregion
    }
}
