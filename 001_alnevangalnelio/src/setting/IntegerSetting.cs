/*
 * Holds one named setting whose value is a 64-bit integer. Copy builds a new IntegerSetting
 * through the copy constructor, which takes Name from the base and then Value.
 */
using System.ComponentModel;

namespace alnevan.galnelio.setting
{
    [Bindable(true)]
    public class IntegerSetting : Setting
    {
        private long _value;

        public IntegerSetting()
        {
        }

        public IntegerSetting(IntegerSetting integerSetting) : base(integerSetting)
        {
            Value = integerSetting.Value;
        }

        [Bindable(true)]
        public long Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public override Setting Copy()
        {
            return new IntegerSetting(this);
        }
    }
}
