/*
 * Copies settings into an execution scope as typed slots, one slot per supported setting, named
 * after the setting.
 */
namespace alnevan.galnelio.blockscript.runtime
{
    using alnevan.galnelio.blockscript.runtime.slot;
    using alnevan.galnelio.setting;

    public static class RuntimeHelper
    {
        public static void SetSlots(BlockExecutionScope blockExecutionScope, SettingCollection settingCollection)
        {
            // Text settings become StringSlot, integer settings become LongSlot and number
            // settings become DecimalSlot. Settings of any other type are skipped. Because SetSlot
            // overwrites, a setting whose name is already in the scope replaces that slot, and a
            // later duplicate name wins over an earlier one.
            foreach (Setting setting in settingCollection)
            {
                if (setting is TextSetting)
                {
                    TextSetting textSetting = setting as TextSetting;
                    blockExecutionScope.SetSlot<StringSlot>(setting.Name, new StringSlot(textSetting.Value));
                }
                else if (setting is IntegerSetting)
                {
                    IntegerSetting integerSetting = setting as IntegerSetting;
                    blockExecutionScope.SetSlot<LongSlot>(setting.Name, new LongSlot(integerSetting.Value));
                }
                else if (setting is NumberSetting)
                {
                    NumberSetting numberSetting = setting as NumberSetting;
                    blockExecutionScope.SetSlot<DecimalSlot>(setting.Name, new DecimalSlot(numberSetting.Value));
                }
            }
        }
    }
}
