/*
 * Hub event that carries a partition id and a currency configuration. The partition id is kept
 * only in Properties. The configuration is cached in a field that is set by its setter or rebuilt
 * from the stored "CurrencyConfigInfo" properties in onPropertiesSet.
 */
using System;
using alnevan.galnelio.hub.currency;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class GetCurrencyConfigEvent : HubEvent<GetCurrencyConfigEvent>
    {
        private CurrencyConfigInfo _currencyConfigInfo;

        /// <summary>
        /// This event name differs from the "GetCurrencyConfigEvent" name passed to the base
        /// constructors.
        /// </summary>
        public override string EventName => "GetCurrencyConfig";

        #region constructors

        public GetCurrencyConfigEvent() : base(Names.GetCurrencyConfigEvent)
        {
        }

        public GetCurrencyConfigEvent(HubPath hubPath) : base(Names.GetCurrencyConfigEvent, hubPath)
        {
        }

        public GetCurrencyConfigEvent(PropertyCollection properties) : base(properties)
        {
        }
        #endregion constructors

        #region public methods

        public Int64 PartitionId()
        {
            // Reads with Properties.Long and returns a non-nullable Int64, unlike the nullable
            // entity id getter on CopyEvent.
            return Properties.Long(Names.PartitionId);
        }

        public GetCurrencyConfigEvent PartitionId(Int64 partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);

            return this;
        }

        public CurrencyConfigInfo CurrencyConfigInfo()
        {
            return _currencyConfigInfo;
        }

        public GetCurrencyConfigEvent CurrencyConfigInfo(CurrencyConfigInfo currencyConfigInfo)
        {
            _currencyConfigInfo = currencyConfigInfo;
            Properties.Properties(Names.CurrencyConfigInfo, currencyConfigInfo?.Properties);
            return this;
        }

        #endregion public methods

        #region overrides

        public override string GetEventLabel()
        {
            return "";
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            //Currency Config Info
            var currencyConfigInfo = Properties.Properties(Names.CurrencyConfigInfo);
            // When the key is absent, the field is left as it was, which for an event built from a
            // property collection is null.
            if (currencyConfigInfo != null)
            {
                _currencyConfigInfo = new CurrencyConfigInfo(currencyConfigInfo);
            }
        }

        #endregion overrides

        private static class Names
        {
            public const string GetCurrencyConfigEvent = "GetCurrencyConfigEvent";
            public const string CurrencyConfigInfo = "CurrencyConfigInfo";
            public const string PartitionId = "PartitionId";
        }
    }
}
