// Stand-in for DevExpress.XtraReports.Configuration and DevExpress.Utils.DeserializationSettings: only the
// members alnevan.reporting.devexpress and kBuilder call.
using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Configuration
{
    public class UserDesignerOptions
    {
        public DataBindingMode DataBindingMode { get; set; }
    }

    public class Settings
    {
        public static Settings Default { get; } = new Settings();

        public UserDesignerOptions UserDesignerOptions { get; } = new UserDesignerOptions();
    }
}

namespace DevExpress.Utils
{
    /// <summary>The types a saved layout may name for its object data sources; others are not loaded.</summary>
    public static class DeserializationSettings
    {
        private static readonly HashSet<Type> _trusted = new HashSet<Type>();

        public static void RegisterTrustedClass(Type type)
        {
            lock (_trusted)
            {
                _trusted.Add(type);
            }
        }

        internal static bool IsTrusted(Type type)
        {
            lock (_trusted)
            {
                return _trusted.Contains(type);
            }
        }
    }
}
