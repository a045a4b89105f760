/*
 * Holds report formatting choices: the currency format type, and whether to use the standard
 * header, the standard footer and the default styles.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data;

namespace alnevan.galnelio.report
{
    public class ReportSettings
    {
        public CurrencyFormatType CurrencyFormat { get; set; }
        public BooleanType StandardHeader { get; set; }
        public BooleanType StandardFooter { get; set; }
        public BooleanType ApplyDefaultStyles { get; set; }

        public ReportSettings()
        {
        }
    }
}
