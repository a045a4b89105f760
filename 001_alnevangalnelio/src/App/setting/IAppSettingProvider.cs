/*
 * Single-method contract for anything that supplies an AppSettingCollection on request.
 */
namespace alnevan.galnelio.app.setting
{
	public interface IAppSettingProvider
	{
		AppSettingCollection GetAppSettings();
	}
}
