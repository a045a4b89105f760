/*
 * Exception for embedded worksheet failures; each constructor hands its arguments unchanged to the
 * matching PlatformException constructor, so it can carry a caption and detail, a plain or
 * formatted detail, or one or many ErrorMessage values.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.message;

namespace alnevan.galnelio.hub.embeddedworksheet
{
    /// <summary>
    /// Defines the Exception used for all embedded worksheet exceptions.
    /// </summary>
    public class EmbeddedWorksheetException : PlatformException
    {
        public EmbeddedWorksheetException(String caption, String detail) : base(caption,detail) { }
        public EmbeddedWorksheetException(String detail) : base(detail) { }
        public EmbeddedWorksheetException(String detailFormat, params Object[] detailFormatParams) : base(detailFormat, detailFormatParams) { }
        public EmbeddedWorksheetException(ErrorMessage error) : base(error) { }
        public EmbeddedWorksheetException(IEnumerable<ErrorMessage> errors) : base(errors) { }
    }
}
