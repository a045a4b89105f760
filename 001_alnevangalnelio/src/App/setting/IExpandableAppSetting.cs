/*
 * Non-generic and generic contracts for expanding a setting into an AppSettingInfoCollection and
 * for hydrating one; the generic form requires T to be an AppSetting with a public parameterless
 * constructor.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.app.setting
{
	public interface IExpandableAppSetting
	{
		AppSettingInfoCollection ExpandSettings(AppSetting expandableApSetting);
		AppSetting Hydrate(PropertyCollection properties);
	}

	public interface IExpandableAppSetting<T>
		where T : AppSetting, new()
	{
		AppSettingInfoCollection ExpandSettings(T expandableSetting);
		T Hydrate(T properties);
	}
}
