/*
 * Rounding variable built on MathVariable under the name "Round". It adds a Precision and a
 * RoundingMode, plus a static helper that maps RoundingMode to System.MidpointRounding.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.definition.variable
{
    [System.ComponentModel.Bindable(true)]
    #pragma warning disable CS0612
    public class RoundVariable: MathVariable
    {
        private static class Names
        {
            public const string Round = "Round";
        }

        /// <summary>
        /// Re-declares To only to mark it Bindable(false); it returns the same stored value as the
        /// base.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        public new string To() => base.To();

        /// <summary>
        /// Because the fallback is 0, an unset precision reads as 0.
        /// </summary>
        public int Precision() => Properties.IntOrDefault("Precision", 0).Value;

        public RoundVariable Precision(int? precision)
        {
            Properties.Int("Precision", precision);
            return this;
        }

        public RoundingMode RoundingMode() =>
            Properties.EnumOrDefault<RoundingMode>("RoundingMode", definition.variable.RoundingMode.Default);

        public RoundVariable RoundingMode(RoundingMode roundingMode)
        {
            Properties.Enum("RoundingMode", roundingMode);
            return this;
        }

        public RoundVariable() : base(Names.Round)
        {
        }

        public RoundVariable(PropertyCollection properties) : base(properties)
        {

        }

        public static MidpointRounding GetMidpointRoundingMode(RoundingMode roundingMode)
        {
            // Starts at AwayFromZero, so any RoundingMode not named in the switch also rounds away
            // from zero. For example, with Default or Up 2.5 becomes 3, and with ToEven it becomes
            // 2.
            MidpointRounding mode = MidpointRounding.AwayFromZero;
            switch (roundingMode)
            {
                case definition.variable.RoundingMode.Default:
                case definition.variable.RoundingMode.Up:
                    mode = MidpointRounding.AwayFromZero;
                    break;
                case definition.variable.RoundingMode.ToEven:
                    mode = MidpointRounding.ToEven;
                    break;
            }
            return mode;
        }
    }
    #pragma warning restore CS0612
}
