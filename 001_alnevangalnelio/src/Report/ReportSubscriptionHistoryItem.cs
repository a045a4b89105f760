/*
 * Records one run of a report subscription: when it ran, a status, a message and details, each
 * stored under its own key in the inherited property collection. Getters read their key, and
 * setters write it and return the item so calls can be chained.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.report
{
    public class ReportSubscriptionHistoryItem : Propertied
    {
        /// <summary>
        /// A new item passes its root name to the base; the other constructor wraps a property
        /// collection that already exists.
        /// </summary>
        public ReportSubscriptionHistoryItem() : base("ReportSubscriptionHistoryItem")
        {
        }

        public ReportSubscriptionHistoryItem(PropertyCollection properties) : base(properties)
        {
        }

        public DateTime RunDateTime()
        {
            return Properties.DateTime("RunDateTime");
        }

        public ReportSubscriptionHistoryItem RunDateTime(DateTime runDateTime)
        {
            Properties.DateTime("RunDateTime", runDateTime);
            return this;
        }

        public string RunStatus()
        {
            return Properties.String("RunStatus");
        }

        public ReportSubscriptionHistoryItem RunStatus(string runStatus)
        {
            Properties.String("RunStatus", runStatus);
            return this;
        }

        public string RunMessage()
        {
            return Properties.String("RunMessage");
        }

        public ReportSubscriptionHistoryItem RunMessage(string runMessage)
        {
            Properties.String("RunMessage", runMessage);
            return this;
        }

        public string RunDetails()
        {
            return Properties.String("RunDetails");
        }

        public ReportSubscriptionHistoryItem RunDetails(string runDetails)
        {
            Properties.String("RunDetails", runDetails);
            return this;
        }
    }
}
