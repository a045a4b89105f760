/*
 * Converts between the three-state BooleanType and plain or nullable bools, where Default stands
 * for "no value set".
 */
namespace alnevan.galnelio.common
{
    public static class BooleanTypeHelper
    {
        /// <summary>
        /// Any value other than True or False, including Default, returns valueIfDefault.
        /// </summary>
        public static bool GetValue(this BooleanType type, bool valueIfDefault)
        {
            switch (type)
            {
                case BooleanType.True:
                    return true;
                case BooleanType.False:
                    return false;
            }

            return valueIfDefault;
        }

        /// <summary>
        /// Null maps to Default, so GetValue later falls back to the caller's default.
        /// </summary>
        public static BooleanType SetValue(bool? value)
        {
            if (value.HasValue)
            {
                return value.Value ? BooleanType.True : BooleanType.False;
            }

            return BooleanType.Default;
        }
    }
}
