/*
 * Defines a path-expression field for choosing a currency. Its path is always "CurrencyCode"
 * because Path() is overridden to return that constant. The flags SuppressCascading,
 * IsRateRefreshOnly, HideRateRefresh and IsMultipleCurrencyOnly each read as false when unset, and
 * CurrencyType defaults to Document. SynchronizedCurrencyParentPath holds a path string to the
 * parent entity's currency code.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class CurrencySelector : PathExpressionField<CurrencySelector>
    {
        public override string Type
        {
            get
            {
                return "CurrencySelector";
            }
        }

        /// <summary>
        /// Returns a constant and does not read the property collection, so any caller of Path() on
        /// this type gets "CurrencyCode".
        /// </summary>
        public override string Path()
        {
            return "CurrencyCode";
        }

        [Bindable(true)]
        public bool SuppressCascading()
        {
            // False when unset, so cascading stays on unless it is turned off explicitly.
            return Properties.BoolOrDefault("SuppressCascading", false).Value;
        }

        public CurrencySelector SuppressCascading(bool suppress)
        {
            Properties.Bool("SuppressCascading", suppress);
            return this;
        }

        [Bindable(true)]
        public bool IsRateRefreshOnly()
        {
            // False when unset; the setter stores the flag under its own key, apart from
            // HideRateRefresh.
            return Properties.BoolOrDefault("IsRateRefreshOnly", false).Value;
        }

        public CurrencySelector IsRateRefreshOnly(bool isRateRefreshOnly)
        {
            Properties.Bool("IsRateRefreshOnly", isRateRefreshOnly);
            return this;
        }

        [Bindable(true)]
        public bool HideRateRefresh()
        {
            return Properties.BoolOrDefault("HideRateRefresh", false).Value;
        }

        public CurrencySelector HideRateRefresh(bool hideRateRefresh)
        {
            Properties.Bool("HideRateRefresh", hideRateRefresh);
            return this;
        }

        [Bindable(true)]
        public bool IsMultipleCurrencyOnly()
        {
            // False when unset, like the other flags on this class.
            return Properties.BoolOrDefault("IsMultipleCurrencyOnly", false).Value;
        }

        public CurrencySelector IsMultipleCurrencyOnly(bool isMultipleCurrencyOnly)
        {
            Properties.Bool("IsMultipleCurrencyOnly", isMultipleCurrencyOnly);
            return this;
        }

        [Bindable(true)]
        public CurrencyType CurrencyType()
        {
            return Properties.EnumOrDefault("CurrencyType", alnevan.galnelio.hub.definition.visual.CurrencyType.Document);
        }

        public CurrencySelector CurrencyType(CurrencyType selectionType)
        {
            Properties.Enum("CurrencyType", selectionType);
            return this;
        }

        /// <summary>
        /// This denotes the path of the currency code from the parent entity. For instance, if this Visual
        /// exists within the field set of a UIEntityDef "NonInvoicedCurrency", this value may be set to "Bill/BillingCurrency.LocalID.DocumentNumber"
        /// </summary>
        [Bindable(false)]
        public string SynchronizedCurrencyParentPath()
        {
            // Returns null when no parent path has been stored. The property is marked not
            // bindable, unlike the other settings here.
            return Properties.String("SynchronizedCurrencyParentPath");
        }

        public CurrencySelector SynchronizedCurrencyParentPath(string path)
        {
            Properties.String("SynchronizedCurrencyParentPath", path);
            return this;
        }

        public CurrencySelector() : base("CurrencySelector") { }
        public CurrencySelector(PropertyCollection properties) : base(properties) { }
        
        /// <summary>
        /// Key constants matching the literals the methods pass to Properties.
        /// </summary>
        private static class Names
        {
            public const string CurrencySelector = "CurrencySelector";
            public const string CurrencyType = "CurrencyType";
            public const string SuppressCascading = "SuppressCascading";
            public const string IsRateRefreshOnly = "IsRateRefreshOnly";
            public const string IsMultipleCurrencyOnly = "IsMultipleCurrencyOnly";
            public const string HideRateRefresh = "HideRateRefresh";
            public const string SynchronizedCurrencyParentPath = "SynchronizedCurrencyParentPath";
        }
    }
}
