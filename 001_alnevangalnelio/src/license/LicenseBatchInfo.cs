/*
 * Holds one purchased batch of licenses for a product: its id, expiration, purchaser name,
 * purchase date and the purchased, issued and available counts. LicenseBatchInfoLoader fills it
 * from XML and writes it back, and ProductLicenseInfo keeps a list of these batches.
 */
using System;

namespace alnevan.galnelio.license
{
    public class LicenseBatchInfo
    {
        private long _licenseBatchId;
        private DateTime _expiration;
        private string _purchaserFirstName;
        private string _purchaserLastName;
        private DateTime _purchaseDate;
        private long _purchased;
        private long _issued;
        /// <summary>
        /// Set from the Available value as loaded; nothing here computes it from Purchased and
        /// Issued.
        /// </summary>
        private long _available;

        public long LicenseBatchId { get => _licenseBatchId; set => _licenseBatchId = value; }

        public DateTime Expiration { get => _expiration; set => _expiration = value; }

        public string PurchaserFirstName { get => _purchaserFirstName; set => _purchaserFirstName = value; }

        public string PurchaserLastName { get => _purchaserLastName; set => _purchaserLastName = value; }

        public DateTime PurchaseDate { get => _purchaseDate; set => _purchaseDate = value; }

        public long Purchased { get => _purchased; set => _purchased = value; }

        public long Issued { get => _issued; set => _issued = value; }

        public long Available { get => _available; set => _available = value; }
    }
}
