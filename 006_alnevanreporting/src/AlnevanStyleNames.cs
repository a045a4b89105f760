/*
 * Defines the style name constants used for report elements. Each constant is built with nameof,
 * so its string value is exactly its own identifier, and renaming a constant also changes the
 * value it carries.
 */
namespace alnevan.reporting
{
    public static class AlnevanStyleNames
    {
        public const string Alnevan_Report_Title1 = nameof(Alnevan_Report_Title1);
        public const string Alnevan_Report_Title2 = nameof(Alnevan_Report_Title2);
        public const string Alnevan_Report_Title_Line = nameof(Alnevan_Report_Title_Line);
        public const string Alnevan_Group_Header1 = nameof(Alnevan_Group_Header1);
        public const string Alnevan_Header1 = nameof(Alnevan_Header1);
        /// <summary>
        /// The data row style comes as three separate names: a plain one and Odd and Even variants.
        /// </summary>
        public const string Alnevan_Data1 = nameof(Alnevan_Data1);
        public const string Alnevan_Data1_Odd = nameof(Alnevan_Data1_Odd);
        public const string Alnevan_Data1_Even = nameof(Alnevan_Data1_Even);
        public const string Alnevan_Group_Footer1 = nameof(Alnevan_Group_Footer1);
        public const string Alnevan_Page_Footer = nameof(Alnevan_Page_Footer);
        public const string Alnevan_Page_Footer_DateTime = nameof(Alnevan_Page_Footer_DateTime);
        public const string Alnevan_Page_Footer_PoweredBy = nameof(Alnevan_Page_Footer_PoweredBy);
        public const string Alnevan_Footer1 = nameof(Alnevan_Footer1);
        public const string Alnevan_Report_Summary = nameof(Alnevan_Report_Summary);
        public const string Alnevan_Url = nameof(Alnevan_Url);
    }
}
