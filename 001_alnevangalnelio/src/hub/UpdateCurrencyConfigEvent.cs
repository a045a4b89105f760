/*
 * Hub event for a currency-configuration change. Besides the message, partition and event-type
 * fields, it carries three CurrencyConfigInfo objects: the current config, a saving set and a
 * removing set. Each is cached as a typed object and mirrored into nested properties. Both public
 * constructors create empty saving and removing sets, and onPropertiesSet recreates any that the
 * loaded properties lack. So once either has run, SavingInfo() and RemovingInfo() are non-null,
 * while CurrencyConfigInfo() stays null until it is set or loaded.
 */
using System;
using alnevan.galnelio.hub.currency;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub
{
    public class UpdateCurrencyConfigEvent
        : HubEvent<UpdateCurrencyConfigEvent>
    {
        private CurrencyConfigInfo _currencyConfigInfo;
        private CurrencyConfigInfo _savingInfo;
        private CurrencyConfigInfo _removingInfo;

        /// <summary>
        /// This name differs from the UpdateCurrencyConfigEvent constant passed to the base
        /// constructors.
        /// </summary>
        public override string EventName { get { return "UpdateCurrencyConfig"; } }

        public UpdateCurrencyConfigEvent()
            : base(Names.UpdateCurrencyConfigEvent)

        {
            SavingInfo(new CurrencyConfigInfo(Names.SavingInfo));
            RemovingInfo(new CurrencyConfigInfo(Names.RemovingInfo));
        }

        /// <summary>
        /// The path goes through the base constructor, which also derives AppName from it.
        /// </summary>
        public UpdateCurrencyConfigEvent(HubPath hubPath)
            : base(Names.UpdateCurrencyConfigEvent, hubPath)
        {
            SavingInfo(new CurrencyConfigInfo(Names.SavingInfo));
            RemovingInfo(new CurrencyConfigInfo(Names.RemovingInfo));
        }

        public UpdateCurrencyConfigEvent(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// Returns an empty label.
        /// </summary>
        public override string GetEventLabel()
        {
            return "";
        }

        /// <summary>
        /// Hides the inherited nullable PartitionId() with a read that returns a non-nullable long.
        /// </summary>
        public long PartitionId()
        {
            return Properties.Long(Names.PartitionId);
        }

        /// <summary>
        /// Takes a non-null long. A long? argument resolves to the inherited HubEvent&lt;T&gt;
        /// setter instead, since a long? does not convert implicitly to long.
        /// </summary>
        public UpdateCurrencyConfigEvent PartitionId(long partitionId)
        {
            Properties.Long(Names.PartitionId, partitionId);
            return this;
        }

        public string ErrorMessage()
        {
            return Properties.String(Names.ErrorMessage);
        }

        public UpdateCurrencyConfigEvent ErrorMessage(string message)
        {
            Properties.String(Names.ErrorMessage, message);
            return this;
        }

        public string WarningMessage()
        {
            return Properties.String(Names.WarningMessage);
        }

        public UpdateCurrencyConfigEvent WarningMessage(string message)
        {
            Properties.String(Names.WarningMessage, message);
            return this;
        }

        public CurrencyConfigInfo CurrencyConfigInfo()
        {
            return _currencyConfigInfo;
        }

        public UpdateCurrencyConfigEvent CurrencyConfigInfo(CurrencyConfigInfo currencyConfigInfo)
        {
            _currencyConfigInfo = currencyConfigInfo;
            Properties.Properties(Names.CurrencyConfigInfo, currencyConfigInfo == null ? null : currencyConfigInfo.Properties);
            return this;
        }

        public CurrencyConfigInfo SavingInfo()
        {
            return _savingInfo;
        }

        /// <summary>
        /// Protected, so outside code can read the saving set and fill it but cannot replace it.
        /// The set is stored under its own name in Properties.
        /// </summary>
        protected UpdateCurrencyConfigEvent SavingInfo(CurrencyConfigInfo savingInfo)
        {
            _savingInfo = savingInfo;
            Properties.Properties(Names.SavingInfo, savingInfo.Properties);
            return this;
        }

        public CurrencyConfigInfo RemovingInfo()
        {
            return _removingInfo;
        }

        /// <summary>
        /// Like SavingInfo, the removing set can be replaced only from this class or a subclass.
        /// </summary>
        protected UpdateCurrencyConfigEvent RemovingInfo(CurrencyConfigInfo removingInfo)
        {
            _removingInfo = removingInfo;
            Properties.Properties(Names.RemovingInfo, removingInfo.Properties);
            return this;
        }

        /// <summary>
        /// Falls back to DefaultCurrency when no type is stored.
        /// </summary>
        public CurrencyConfigEventType EventType()
        {
            return Properties.EnumOrDefault<CurrencyConfigEventType>(Names.EventType, CurrencyConfigEventType.DefaultCurrency);
        }

        public UpdateCurrencyConfigEvent EventType(CurrencyConfigEventType eventType)
        {
            Properties.Enum<CurrencyConfigEventType>(Names.EventType, eventType);
            return this;
        }

        /// <summary>
        /// Restores the current config only if stored. Saving and removing sets are restored from
        /// their nested collections or, when absent, created empty through the setters, so they are
        /// also written back into Properties.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var currencyConfigInfo = Properties.Properties(Names.CurrencyConfigInfo);
            if (currencyConfigInfo != null)
            {
                _currencyConfigInfo = new CurrencyConfigInfo(currencyConfigInfo);
            }

            var savingInfo = Properties.Properties(Names.SavingInfo);
            if (savingInfo != null)
            {
                _savingInfo = new CurrencyConfigInfo(savingInfo);
            }
            else
            {
                SavingInfo(new CurrencyConfigInfo(Names.SavingInfo));
            }

            var removingInfo = Properties.Properties(Names.RemovingInfo);
            if (removingInfo != null)
            {
                _removingInfo = new CurrencyConfigInfo(removingInfo);
            }
            else
            {
                RemovingInfo(new CurrencyConfigInfo(Names.RemovingInfo));
            }
        }

        private static class Names
        {
            public const string UpdateCurrencyConfigEvent = "UpdateCurrencyConfigEvent";
            public const string CurrencyConfigInfo = "CurrencyConfigInfo";
            public const string SavingInfo = "SavingInfo";
            public const string RemovingInfo = "RemovingInfo";
            public const string PartitionId = "PartitionId";
            public const string ErrorMessage = "ErrorMessage";
            public const string WarningMessage = "WarningMessage";
            public const string EventType = "EventType";
        }

    }
}
