using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.domainnotification;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.notification
{
    /// <summary>
    /// Contains a request for notifications to be resolved.
    /// </summary>
    ///<seealso cref="NotificationCheckResult" />
    public class NotificationCheckRequest : Propertied
    {
        /// <summary>
        /// Property name under which a new request is stored.
        /// </summary>
        internal class Names
        {
            public const string CheckRequest = "CheckRequest";
        }

        #region Properties


        /// <summary>
        /// Cached view over the NotificationSubscriptions properties; null until a subscription is
        /// added or loaded.
        /// </summary>
        NotificationSubscriptionCollection _notificationSubscriptions;

        /// <summary>
        /// Gets a collection of NotificationSubscription assosiated with the request.
        /// </summary>
        /// <returns>NotificationSubscription or empty enumerable if none exsist.</returns>
        /// <seealso cref="NotificationSubscription" />
        public IEnumerable<NotificationSubscription> NotificationSubscriptions()
        {
            // Never returns null, so callers can enumerate without checking.
            return _notificationSubscriptions ?? Enumerable.Empty<NotificationSubscription>();
        }

        /// <summary>
        /// Adds a notification subscription to the request.
        /// </summary>
        /// <param name="notifiedSubscription">A specified notified subscription.</param>
        /// <returns>This instance</returns>
        /// <seealso cref="NotificationSubscription" />
        public NotificationCheckRequest NotificationSubscription(NotificationSubscription notifiedSubscription)
        {
            // The property node is created lazily on the first add, so an empty request carries no
            // subscription entry.
            if (_notificationSubscriptions == null)
                _notificationSubscriptions = new NotificationSubscriptionCollection(Properties.New("NotificationSubscriptions"));

            // Adds go through the collection, which writes into the property node built on
            // Properties.
            _notificationSubscriptions.Add(notifiedSubscription);

            return this;
        }

        /// <summary>
        /// Adds notification subscriptions to the request.
        /// </summary>
        /// <param name="notificationSubscriptions">Notification subscritions</param>
        /// <returns></returns>
        public NotificationCheckRequest NotificationSubscriptions(IEnumerable<NotificationSubscription> notificationSubscriptions)
        {
            // Shares the same lazy creation as the single add; appending never replaces earlier
            // subscriptions.
            if (_notificationSubscriptions == null)
                _notificationSubscriptions = new NotificationSubscriptionCollection(Properties.New("NotificationSubscriptions"));

            _notificationSubscriptions.AddRange(notificationSubscriptions);

            return this;
        }

		/// <summary>
		/// Gets a collection of event ids associated with the request.
		/// </summary>
		/// <returns>Enumerable of event ids or empty enumerable if none are found.</returns>
		public IEnumerable<string> EventIds()
		{
			// The true flag is passed on both read and write of EventIds and must match in both
			// places.
			return Properties.Strings("EventIds", true);
		}

		/// <summary>
		/// Adds event ids to the request.
		/// </summary>
		/// <param name="eventsIds">A collection of event ids</param>
		/// <returns>IThe instance</returns>
		public NotificationCheckRequest EventIds(IEnumerable<string> eventsIds)
		{
			// Writes the ids with the same flag the reader uses.
			Properties.Strings("EventIds", eventsIds, true);

			return this;
		}

		/// <summary>
		/// Gets associated domain key for the request.
		/// </summary>
		/// <returns>A domain key or null is none is found.</returns>
		public string DomainKey()
        {
            // Null when no domain key has been set.
            return Properties.String("DomainKey");
        }

        /// <summary>
        /// Adds domain key to the request.
        /// </summary>
        /// <param name="domainKey">Domain key</param>
        /// <returns>This instance</returns>
        public NotificationCheckRequest DomainKey(string domainKey)
        {
            Properties.String("DomainKey", domainKey);

            return this;
        }

        #endregion


        #region Constructors

        /// <summary>
        /// CTOR
        /// </summary>
        public NotificationCheckRequest() : base(Names.CheckRequest)
        { }

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="properties">Property collection to host this class.</param>
        public NotificationCheckRequest(PropertyCollection properties) : base(properties)
        { }

        #endregion

        #region Propertied Overrides
        /// <summary>
        /// Restores the cached collection from loaded properties; without this a deserialized
        /// request would report no subscriptions.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // A missing node leaves the cache null, and the getter then yields an empty sequence.
            PropertyCollection ns = Properties.Properties("NotificationSubscriptions");

            if (ns != null)
            {
                _notificationSubscriptions = new NotificationSubscriptionCollection(ns);
            }
            
        }
        #endregion
    }
}
