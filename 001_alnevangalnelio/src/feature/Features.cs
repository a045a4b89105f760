using alnevan.galnelio.feature.analytics;
using System;

namespace alnevan.galnelio.feature
{
	#region Features

	/// <summary>
	/// Provides the valid set of application feature names
	/// which can be passed to <see cref="alnevan.galnelio.feature.FeatureDataServiceCommandList.VerifyFeature(System.String)">
	/// FeatureDataService</see> for determining if a feature is enabled or disabled in an app.
	/// </summary>
	public static class Features
	{
		/// <summary>
		/// Feature names are compared as strings, so the text must match what apps use.
		/// </summary>
		public const string Hub = "Hub";
		public const string Cost = "Cost";
        public const string Analytics = "Analytics";
        public const string Offline = "Offline";
        public const string Chronicle = "Chronicle";
        public const string Pinning = "Pinning";
        public const string DataSelectors = "DataSelectors";
        public const string EmbeddedWorksheet = "EmbeddedWorksheet";
	}

	#endregion
}
