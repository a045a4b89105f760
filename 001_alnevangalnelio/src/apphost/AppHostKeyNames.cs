/*
 * Host key strings, all lowercase and underscore-joined behind a shared prefix; the mobile keys
 * extend the plain mobile key with phone or tablet and then android or ios.
 */
namespace alnevan.galnelio.apphost
{
	public static class AppHostKeyNames
	{
		public const string Uwp = "alnevan_uwp";
		public const string Wpf = "alnevan_wpf";		
		public const string Web = "alnevan_web";
		public const string Mobile = "alnevan_mobile";
		public const string MobilePhoneAndroid = "alnevan_mobile_phone_android";
		public const string MobilePhoneIos = "alnevan_mobile_phone_ios";
		public const string MobileTabletAndroid = "alnevan_mobile_tablet_android";
		public const string MobileTabletIos = "alnevan_mobile_tablet_ios";
	}
}
