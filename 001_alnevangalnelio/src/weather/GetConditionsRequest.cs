/*
 * Carries the inputs for a conditions query: location codes, a date range or a single date, a
 * request type and a partition number.
 */
using System;

namespace alnevan.galnelio.weather
{
    public class GetConditionsRequest
    {
        public string CountryCode { get; set; }
        public string PostalCode { get; set; }

        public DateTime StartDateTime { get; set; } = DateTime.MinValue;

        public DateTime EndDateTime { get; set; } = DateTime.MinValue;

        public DateTime Date { get; set; } = DateTime.MinValue;

        public WeatherConditionsRequestType RequestType { get; set; }

        public long PartitionId {  get; set; } 
    }
}
