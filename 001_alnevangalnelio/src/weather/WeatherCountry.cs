using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.weather
{
    public class WeatherCountry
    {
        /// <summary>
        /// The fixed set of supported countries, shared by all callers.
        /// </summary>
        private static List<WeatherCountry> _allWeatherCountries = new List<WeatherCountry>
        {
            new WeatherCountry("GB", "United Kingdom"),
            new WeatherCountry("PL", "Poland")
          , new WeatherCountry("CA", "Canada")
          , new WeatherCountry("US", "United States")

        };

        /// <summary>
        /// Throws at type initialization if "US" is ever removed from the list above.
        /// </summary>
        private static WeatherCountry _defaultWeatherCountry = _allWeatherCountries.First(wc => wc.Code == "US");

        /// <summary>
        /// Gets or sets the code code value for the country (Ex. US).
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the label.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public WeatherCountry() { }

        /// <summary>
        /// Constructor. Initializes properties.
        /// </summary>
        public WeatherCountry(String code, String label)
        {
            Code = code;
            Label = label;
        }

        /// <summary>
        /// Gets a list of all weather countries.
        /// </summary>
        /// <returns></returns>
        public static List<WeatherCountry> GetAllWeatherCountries()
        {
            // Returns a new list sorted by label, so callers cannot reorder or change the shared
            // list, though the country objects themselves are shared.
            return _allWeatherCountries.OrderBy(l => l.Label).ToList();
        }

        /// <summary>
        /// Gets the default weather country which is the United States.
        /// </summary>
        /// <returns></returns>
        public static WeatherCountry GetDefaultWeatherCountry()
        {
            return _defaultWeatherCountry;
        }
    }
}
