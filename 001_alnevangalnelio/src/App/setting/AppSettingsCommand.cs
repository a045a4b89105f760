/*
 * Lists the app setting commands and the parameter name strings AppName, AppSettings and
 * PartitionId. The enum members take the values 0 to 7 in order, so GetSettings is 0 and
 * VerifyRemoveCostProjectConfigurationSettings is 7, and inserting a member shifts every number
 * after it.
 */
using alnevan.galnelio.controller;
using alnevan.galnelio.app.setting;
using alnevan.galnelio.collection;
using alnevan.galnelio.property;
using alnevan.galnelio.service;

namespace alnevan.galnelio.app.setting
{
	public enum AppSettingCommand
	{
		GetSettings,
		SaveSettings,
		RemoveSettings,
		GetCostProjectConfigurationSettings,
		SaveCostProjectConfigurationSettings,
		RemoveCostProjectConfigurationSettings,
		VerifySaveCostProjectConfigurationSettings,
		VerifyRemoveCostProjectConfigurationSettings
	}


	public static class AppSettingCommandParameterNames
	{
		public const string AppName = "AppName";
		public const string AppSettings = "AppSettings";
		public const string PartitionId = "PartitionId";
	}
}
