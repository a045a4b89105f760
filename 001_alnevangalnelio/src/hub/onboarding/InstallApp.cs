// -------------------------------------------------------------------------------
// InstallApp
// This file contains a helpful class for for install app
// -------------------------------------------------------------------------------

namespace alnevan.galnelio.hub.onboarding {
	/// @class InstallApp
	/// @brief Install App that is tied to shared app name and defines app label
	/// @vers 2.1
	public class InstallApp {
		/// \addtogroup AlnevanOnboardingMapLicenses
		/// @{
		/// @var string AppName
		/// @brief Gets/Sets the app name of the install app
		public string AppName { get; set; }
		/// @var string AppLabel
		/// @brief Gets/Sets the app label of the install app
		public string AppLabel { get; set; }


	}
}
