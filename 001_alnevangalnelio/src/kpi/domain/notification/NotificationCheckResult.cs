using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.domainnotification;
using alnevan.galnelio.hub.service;
using alnevan.galnelio.property;

namespace alnevan.galnelio.kpi.domain.notification
{
    /// <summary>
    /// Contains the result of a notification request.
    /// </summary>
    /// <seealso cref="NotificationCheckRequest" />
    public class NotificationCheckResult : Propertied
    {
        /// <summary>
        /// Property name under which a new result is stored.
        /// </summary>
        internal class Names
        {
            public const string CheckResult = "CheckResult";
        }

        #region Properties


        /// <summary>
        /// Lazily created cache over the NotifiedItems properties.
        /// </summary>
        NotifiedItemCollection _notifiedItems;

        /// <summary>
        /// Gets a collection of NotifedItem associated with this result.
        /// </summary>
        /// <returns>A Enumerable of NotifiedItem or empty enumerable if none are found.</returns>
        /// <seealso cref="NotifiedItem" />
        public IEnumerable<NotifiedItem> NotifiedItems()
        {
            // Never returns null; yields an empty sequence when nothing was added or loaded.
            return _notifiedItems ?? Enumerable.Empty<NotifiedItem>();
        }

        /// <summary>
        /// Adds a notifed item to the result.
        /// </summary>
        /// <param name="notifedItem"></param>
        /// <returns></returns>
        /// <seealso cref="NotifiedItem" />
        public NotificationCheckResult NotifiedItem(NotifiedItem notifedItem)
        {
            // The property node is created on the first add, so results without items carry no
            // NotifiedItems entry.
            if (_notifiedItems == null)
                _notifiedItems = new NotifiedItemCollection(Properties.New("NotifiedItems"));

            _notifiedItems.Add(notifedItem);

            return this;
        }

        /// <summary>
        /// Adds notified items to the result.
        /// </summary>
        /// <param name="notifiedItems"></param>
        /// <returns></returns>
        public NotificationCheckResult NotifiedItems(IEnumerable<NotifiedItem> notifiedItems)
        {
            // Appends to any existing items instead of replacing them.
            if (_notifiedItems == null)
                _notifiedItems = new NotifiedItemCollection(Properties.New("NotifiedItems"));

            _notifiedItems.AddRange(notifiedItems);

            return this;
        }

        /// <summary>
        /// Lazily created cache over the ExternalServiceRequests properties.
        /// </summary>
        ExternalServiceRequestCollection _externalServiceRequests;

        /// <summary>
        /// Gets a collection of ExternalServiceRequests associated with this result.
        /// </summary>
        /// <returns>A Enumerable of ExternalServiceRequest or empty enumerable if none are found.</returns>
        /// <seealso cref="ExternalServiceRequest" />
        public IEnumerable<ExternalServiceRequest> ExternalServiceRequests()
        {
            // Never returns null, same as NotifiedItems.
            return _externalServiceRequests ?? Enumerable.Empty<ExternalServiceRequest>();
        }

        /// <summary>
        /// Adds an external service request to the result.
        /// </summary>
        /// <param name="externalServiceRequest"></param>
        /// <returns></returns>
        /// <seealso cref="ExternalServiceRequest" />
        public NotificationCheckResult ExternalServiceRequest(ExternalServiceRequest externalServiceRequest)
        {
            // Creates the node on the first add, like the notified items.
            if (_externalServiceRequests == null)
                _externalServiceRequests = new ExternalServiceRequestCollection(Properties.New("ExternalServiceRequests"));

            _externalServiceRequests.Add(externalServiceRequest);

            return this;
        }

        /// <summary>
        /// IsOffline indicate current session is realtime or not
        /// </summary>
        /// <returns>bool value or null if not set</returns>
        public bool? IsOffline()
        {
            // Null when the flag was never set, so unset and false stay distinct.
            return Properties.BoolOrDefault("IsOffline");
        }

        /// <summary>
        /// IsOffline indicate current session is realtime or not
        /// </summary>
        /// <param name="isOffline"></param>
        /// <returns>This instance</returns>
        public NotificationCheckResult IsOffline(bool? isOffline)
        {
            // A null value is passed through, so the flag can be written back as unset.
            Properties.Bool("IsOffline", isOffline);

            return this;
        }

        /// <summary>
        /// Adds external service requests to the result.
        /// </summary>
        /// <param name="externalServiceRequests"></param>
        /// <returns></returns>
        public NotificationCheckResult ExternalServiceRequest(IEnumerable<ExternalServiceRequest> externalServiceRequests)
        {
            // The bulk overload keeps the singular name and appends to existing requests.
            if (_externalServiceRequests == null)
                _externalServiceRequests = new ExternalServiceRequestCollection(Properties.New("ExternalServiceRequests"));

            _externalServiceRequests.AddRange(externalServiceRequests);

            return this;
        }


        #endregion

        #region Constructors

        /// <summary>
        /// CTOR
        /// </summary>
        public NotificationCheckResult() : base(Names.CheckResult)
        { }

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="properties">Property collection to host this class.</param>
        public NotificationCheckResult(PropertyCollection properties) : base(properties)
        { }

        #endregion

        #region Propertied Overrides
        /// <summary>
        /// Both caches are rebuilt from loaded properties; absent nodes leave them null, and their
        /// getters return empty sequences.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var ni = Properties.Properties("NotifiedItems");

            if (ni != null)
            {
                _notifiedItems = new NotifiedItemCollection(ni);
            }

            var es = Properties.Properties("ExternalServiceRequests");

            if (es != null)
            {
                _externalServiceRequests = new ExternalServiceRequestCollection(es);
            }
        }
        #endregion
    }
}
