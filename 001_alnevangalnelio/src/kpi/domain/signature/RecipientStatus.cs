/*
 * Describes one recipient's state within a signature envelope: email, name, status, decline
 * reason, routing order and sent time, stored as named entries in the Propertied base's
 * PropertyCollection. Each value has a getter and a same-named setter that writes the entry and
 * returns this, so setters chain, as in new RecipientStatus().Email(e).Status(s). Create wraps an
 * existing property collection and is the element factory RecipientStatusCollection hands to its
 * base.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.signature
{
    public class RecipientStatus : Propertied
    {
        public string Email()
        {
            return Properties.String("Email");
        }

        public RecipientStatus Email(string email)
        {
            Properties.String("Email", email);
            return this;
        }

        public string Name()
        {
            return Properties.String("Name");
        }

        public RecipientStatus Name(string name)
        {
            Properties.String("Name", name);
            return this;
        }

        public string Status()
        {
            return Properties.String("Status");
        }

        public RecipientStatus Status(string status)
        {
            Properties.String("Status", status);
            return this;
        }

        public string DeclineReason()
        {
            return Properties.String("DeclineReason");
        }

        public RecipientStatus DeclineReason(string declineReason)
        {
            Properties.String("DeclineReason", declineReason);
            return this;
        }

        public long? RoutingOrder()
        {
            // The getter returns long?, leaving room for a recipient with no routing order.
            return Properties.LongOrDefault("RoutingOrder");
        }

        public RecipientStatus RoutingOrder(long? routingOrder)
        {
            Properties.Long("RoutingOrder", routingOrder);
            return this;
        }
        
        public DateTime? SentOn()
        {
            return Properties.DateTimeOrDefault("SentOn");
        }

        public RecipientStatus SentOn(DateTime? sentOn)
        {
            Properties.DateTime("SentOn", sentOn);
            return this;
        }

        #region Constructors

        public RecipientStatus()
            : base("RecipientStatus")
        {
        }

        public RecipientStatus(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Used as the element factory by RecipientStatusCollection, turning each stored nested
        /// property collection into a RecipientStatus.
        /// </summary>
        public new static RecipientStatus Create(PropertyCollection properties)
        {
            return new RecipientStatus(properties);
        }

        #endregion
    }
}
