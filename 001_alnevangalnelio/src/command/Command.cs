/*
 * Describes a named command with string parameters. It defaults to the Domain service type and an
 * empty parameter collection. Controllers build one, add parameters, and hand it to
 * CommandController to execute. Every parameter value ends up stored as a string.
 */
using System;
using alnevan.galnelio.service;
using alnevan.galnelio.common;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.command
{
    public class Command
    {
        private ServiceType _serviceType;
        private string _commandName;
        private ParameterCollection _parameters;

        public ServiceType ServiceType
        {
            get
            {
                return _serviceType;
            }
            set
            {
                _serviceType = value;
            }
        }

        public string CommandName
        {
            get
            {
                return _commandName;
            }
            set
            {
                _commandName = value;
            }
        }

        public ParameterCollection Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                _parameters = value;
            }
        }

        public Command()
        {
            ServiceType = ServiceType.Domain;
            Parameters = new ParameterCollection();
        }

        public Command(string commandName) : this()
        {
            CommandName = commandName;
        }

        /// <summary>
        /// Gets the command name from the feature and the command enum through CommandHelper, then
        /// runs the name constructor.
        /// </summary>
        public Command(PlatformFeature platformFeature, Enum featureCommand) : this(CommandHelper.GetCommandName(platformFeature, featureCommand))
        {            
        }

        public void AddParameter(string name, string value)
        {
            Parameters.SetParameterValue(name, value);
        }

        /// <summary>
        /// A string argument selects the string overload; other values, or strings cast to object,
        /// come here. A DateTime is written with the invariant "G" pattern (month/day/year, 24-hour
        /// time), so the text does not depend on the current culture. Null becomes an empty string.
        /// </summary>
        public void AddParameter(string name, object value)
        {
            if (value?.GetType() == typeof(DateTime))
            {
                value = ((DateTime) value).ToString("G",
                    System.Globalization.CultureInfo.InvariantCulture);
            }

            AddParameter(name, (value == null ? string.Empty : value.ToString()));
        }

        /// <summary>
        /// A null sequence leaves the parameter unset. { 3, 7, 12 } becomes "3,7,12", and an empty
        /// sequence becomes an empty string.
        /// </summary>
        public void AddParameter(string name, System.Collections.Generic.IEnumerable<long> values)
        {
            if (values != null)
            {
                var valueString = String.Join(",", values);
                Parameters.SetParameterValue(name, valueString);
            }
        }
    }
}
