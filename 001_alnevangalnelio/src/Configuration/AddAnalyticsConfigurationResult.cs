/*
 * Holds the outcome of adding an analytics configuration, with its data kept in the inherited
 * property collection. CompletedWithoutErrors reads and writes a nullable bool entry. ErrorMessage
 * keeps a cached ErrorMessagePropertied wrapper and also stores its nested properties under the
 * same name. Setters return the same instance so calls can be chained. When loaded from existing
 * properties, onPropertiesSet rebuilds the cached wrapper from the nested entry.
 */
using alnevan.galnelio.message;
using alnevan.galnelio.property;

namespace alnevan.galnelio.configuration
{
    public class AddAnalyticsConfigurationResult : Propertied
    {
        private ErrorMessagePropertied _errorMessage;

        public bool? CompletedWithoutErrors()
        {
            // The default is null, not false, so callers can tell an unset result apart from a
            // failed one.
            return this.Properties.BoolOrDefault("CompletedWithoutErrors", null);
        }

        public AddAnalyticsConfigurationResult CompletedWithoutErrors(bool? completedWithoutErrors)
        {
            this.Properties.Bool("CompletedWithoutErrors", completedWithoutErrors);

            return this;
        }

        public ErrorMessagePropertied ErrorMessage()
        {
            return _errorMessage;
        }

        public AddAnalyticsConfigurationResult ErrorMessage(ErrorMessagePropertied errorMessage)
        {
            _errorMessage = errorMessage;

            // Passes null when the message is null, so the nested entry follows the cached field.
            Properties.Properties("ErrorMessage", errorMessage != null ? errorMessage.Properties :  null);

            return this;
        }

        private static class Names
        {
            public const string Result = "Result";
        }

        public AddAnalyticsConfigurationResult() : base("Result")
        {
        }

        public AddAnalyticsConfigurationResult(PropertyCollection properties) : base(properties)
        {

        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var errorMessageProperties = Properties.Properties("ErrorMessage");

            // Without a nested entry the cached field is left untouched, and ErrorMessage() gives
            // null for a result loaded without one.
            if (errorMessageProperties != null)
            {
                _errorMessage = new ErrorMessagePropertied(errorMessageProperties);
            }
        }
    }
}
