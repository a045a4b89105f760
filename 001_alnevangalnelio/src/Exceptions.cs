/*
 * Defines two exception types. HostException formats its text and passes it to the base exception.
 * PlatformException keeps an array of ErrorMessage values and builds Message and MessageDetailed
 * from that array rather than from the base message.
 */
using alnevan.galnelio.message;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio
{
    public class HostException : alnevan.galnelio.utility.BaseException
    {
        public HostException(string message) : base(message) { }

        /// <summary>
        /// string.Format throws a FormatException when the format refers to more arguments than are
        /// passed.
        /// </summary>
        public HostException(string messageFormat, params object[] messageFormatParams)
            : base(string.Format(messageFormat, messageFormatParams))
        {
        }
    }

    public class PlatformException : Exception
    {

        public IEnumerable<ErrorMessage> Errors => _errors;

        #region Private
        private ErrorMessage[] _errors;

        protected PlatformException()
        {
            _errors = new ErrorMessage[0];
        }

        public PlatformException(string caption, string detail)
            : this(new ErrorMessage(caption, detail))
        {

        }

        /// <summary>
        /// A call with a single string binds to this overload, not to the params one, so braces in
        /// the text are left unformatted.
        /// </summary>
        public PlatformException(string message)
        {
            _errors = new ErrorMessage[] {new ErrorMessage(message)};
        }

        public PlatformException(string detailFormat, params object[] detailFormatParams)
            : this(string.Format(detailFormat, detailFormatParams))
        {

        }

        public PlatformException(ErrorMessage error)
        {
            _errors = new ErrorMessage[] {error};
        }

        public PlatformException(IEnumerable<ErrorMessage> errors)
        {
            // ToArray copies the sequence, so later changes to the source do not show here; a null
            // sequence throws ArgumentNullException.
            _errors = errors.ToArray();
        }

        public override string Message
        {
            get
            {
                // With an empty error list the base exception message is used; the protected
                // constructor leaves the array empty.
                if (_errors.Length == 0)
                {
                    return base.Message;
                }

                // Errors with details "Missing name" and "Bad date" give the message "Missing
                // name, Bad date".
                return string.Join(", ", _errors.Select(o => o.Detail));
            }
        }

        public string MessageDetailed
        {
            get
            {
                if (_errors.Length == 0)
                {
                    return base.Message;
                }

                return string.Join(", ", _errors.Select(o => o.ToString()));
            }
        }
        #endregion
    }
}
