namespace alnevan.galnelio.kpi.domain.extract
{
    /// <summary>
    /// Defines the master output formats for the report
    /// </summary>
    public enum ExtractOutputFormat
    {
        /// <summary>
        /// Nothing selected
        /// </summary>
        None = 0,
        /// <summary>
        /// The output will be saved as a CSV file type
        /// </summary>
        CSVFile = 1,
        
        /// <summary>
        /// The output will be saved in a datastore table
        /// </summary>
        DatastoreTable = 2,

        /// <summary>
        /// The output will be saved as a PDF file type
        /// </summary>
        PDFFile = 3,

        /// <summary>
        /// The output of the report will be produced as a JSON object
        /// </summary>
        JSON = 4,

        /// <summary>
        /// Csv and PDF output formats specified.
        /// </summary>
        CSVAndPDFFile = 100
    }
}
