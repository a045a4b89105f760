/*
 * Holds one named decimal setting. Copy builds a new NumberSetting through the copy constructor:
 * the base copies Name first and this class copies Value, so the result is separate from the
 * source.
 */
using System.ComponentModel;

namespace alnevan.galnelio.setting
{
    [Bindable(true)]
    public class NumberSetting : Setting
    {
        private decimal _value;

        public NumberSetting()
        {
        }

        public NumberSetting(NumberSetting numberSetting) : base(numberSetting)
        {
            Value = numberSetting.Value;
        }

        [Bindable(true)]
        public decimal Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public override Setting Copy()
        {
            return new NumberSetting(this);
        }
    }
}
