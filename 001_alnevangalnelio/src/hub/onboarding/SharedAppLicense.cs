// -------------------------------------------------------------------------------
// SharedAppLicense
// This file contains a helpful class for license name and label
// -------------------------------------------------------------------------------
namespace alnevan.galnelio.hub.onboarding {
	/// @class SharedAppLicense
	/// @brief SharedAppLicense that is tied to shared app name and applabel
	/// @vers 2.1
	public class SharedAppLicense {
		/// \addtogroup AlnevanOnboardingMapLicenses
		/// @{
		/// @var string AppName
		/// @brief Gets/Sets the app name of the shared app license
		public string AppName { get; set; }
		/// @var string AppLabel
		/// @brief Gets/Sets the app label of the shared app license
		public string AppLabel { get; set; }
	}
}
