/*
 * Holds one named boolean setting. Copy goes through the copy constructor, where the base copies
 * Name and this class copies Value, giving a separate BooleanSetting.
 */
using System.ComponentModel;

namespace alnevan.galnelio.setting
{
    [Bindable(true)]
    public class BooleanSetting : Setting
    {
        private bool _value;

        public BooleanSetting()
        {
        }

        public BooleanSetting(BooleanSetting booleanSetting) : base(booleanSetting)
        {
            Value = booleanSetting.Value;
        }

        [Bindable(true)]
        public bool Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public override Setting Copy()
        {
            return new BooleanSetting(this);
        }
    }
}
