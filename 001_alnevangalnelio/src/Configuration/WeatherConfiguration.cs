/*
 * Holds the weather collection settings for one location, identified by postal and country code.
 * These settings are the enabled flag, the last intake time, an end-date flag and a
 * WeatherCollectionSchedule. The default constructor gives a new key and a default schedule, so
 * Schedule is non-null until it is replaced.
 */
using System;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
    public class WeatherConfiguration
    {
        #region Private Members
        private EntityKey _key;
        private string _postalCode;
        private string _countryCode;
        private WeatherCollectionSchedule _schedule;
        private bool _isEnabled;
        private DateTime _lastIntake;
        private bool _endDateExists;
        #endregion

        #region Public Properties
        public EntityKey Key
	    {
		    get { return _key; }
		    set { _key = value; }
	    }
        public string PostalCode
        {
            get { return _postalCode; }
            set { _postalCode = value; }
        }
        public string CountryCode
        {
            get { return _countryCode; }
            set { _countryCode = value; }
        }
        public WeatherCollectionSchedule Schedule
        {
            get { return _schedule; }
            set { _schedule = value; }
        }
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }
        public DateTime LastIntake
        {
            get { return _lastIntake; }
            set { _lastIntake = value; }
        }
        public bool EndDateExists
        {
            get { return _endDateExists; }
            set { _endDateExists = value; }
        }
        #endregion

        #region Construction and Destruction
        public WeatherConfiguration()
        {
            Key = new EntityKey();
            // A new schedule already has its end time at 23:59. Creating it here also lets the
            // copy constructor copy this configuration without a null check.
            Schedule = new WeatherCollectionSchedule();
        }

        /// <summary>
        /// Copy constructor. The schedule's key follows copyKeys like the configuration's own, and
        /// the source schedule must not be null.
        /// </summary>
        public WeatherConfiguration(WeatherConfiguration weatherConfiguration, bool copyKeys)
        {
            // Without copyKeys, or when the source key is null, the copy gets a new EntityKey
            // rather than sharing identity with the source.
            Key = (copyKeys && weatherConfiguration.Key != null) ? new EntityKey(weatherConfiguration.Key) : new EntityKey();
            PostalCode = weatherConfiguration.PostalCode;
            CountryCode = weatherConfiguration.CountryCode;
            Schedule = new WeatherCollectionSchedule(weatherConfiguration.Schedule, copyKeys);
            IsEnabled = weatherConfiguration.IsEnabled;
            LastIntake = weatherConfiguration.LastIntake;
            EndDateExists = weatherConfiguration.EndDateExists;
        }
        #endregion
    }
}
