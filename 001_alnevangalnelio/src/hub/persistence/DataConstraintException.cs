/*
 * Exception for data-constraint failures, built from either a detail string or an ErrorMessage.
 */
using alnevan.galnelio.message;

namespace alnevan.galnelio.hub.persistence
{
    public class DataConstraintException : PlatformException
    {

        public DataConstraintException(string detail) : base(detail)
        {
        }

        public DataConstraintException(ErrorMessage errorMessage) : base(errorMessage)
        {
        }
    }
}
