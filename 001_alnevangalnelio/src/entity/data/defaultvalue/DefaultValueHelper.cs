/*
 * Copies a default value by dispatching on its runtime type to the matching subclass copy
 * constructor.
 */
namespace alnevan.galnelio.entity.data.defaultvalue
{
    public static class DefaultValueHelper
    {
        /// <summary>
        /// The checks run in the order listed and the first match wins. Because `is` also matches
        /// derived types, a type deriving from one checked earlier is copied through that earlier
        /// constructor. Null input returns null.
        /// </summary>
        public static DefaultValueBase Copy(DefaultValueBase defaultValueBase)
        {
            if (defaultValueBase == null)
            {
                return null;
            }
            if (defaultValueBase is DefaultBoolean)
            {
                return new DefaultBoolean(defaultValueBase as DefaultBoolean);
            }
            if (defaultValueBase is DefaultInteger)
            {
                return new DefaultInteger(defaultValueBase as DefaultInteger);
            }
            if (defaultValueBase is DefaultDate)
            {
                return new DefaultDate(defaultValueBase as DefaultDate);
            }
            if (defaultValueBase is DefaultEntity)
            {
                return new DefaultEntity(defaultValueBase as DefaultEntity);
            }
            if (defaultValueBase is DefaultText)
            {
                return new DefaultText(defaultValueBase as DefaultText);
            }
            if (defaultValueBase is DefaultNumber)
            {
                return new DefaultNumber(defaultValueBase as DefaultNumber);
            }
            if (defaultValueBase is DefaultCurrency)
            {
                return new DefaultCurrency(defaultValueBase as DefaultCurrency);
            }
            if (defaultValueBase is DefaultConfigEntity)
            {
                return new DefaultConfigEntity(defaultValueBase as DefaultConfigEntity);
            }
            // A subclass not listed here, including a plain DefaultValueBase, yields null and no
            // copy.
            return null;
        }
    }
}
