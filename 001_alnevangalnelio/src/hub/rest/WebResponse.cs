/*
 * Describes how a web response is handled. It holds the accepted status codes and the status-code,
 * content and timed-out variables, all as strings in the inherited property collection. Getters
 * read by key and setters return this so that settings can be chained.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.rest
{
    [Bindable(true)]
    public class WebResponse : alnevan.galnelio.property.Propertied
    {

        public WebResponse() : base(Names.WebResponse)
        {

        }

        /// <summary>
        /// Wraps the given collection instead of starting a new one named WebResponse.
        /// </summary>
        public WebResponse(alnevan.galnelio.property.PropertyCollection properties) : base(properties)
        {

        }

        private static class Names
        {
            public const String WebResponse = "WebResponse";
            public const String AcceptStatusCodes = "AcceptStatusCodes";
            public const String StatusCodeVariable = "StatusCodeVariable";
            public const String ContentVariable = "ContentVariable";
            public const String RequestTimedOutVariable = "RequestTimedOutVariable";
        }

        [Bindable(true)]
        public String AcceptStatusCodes()
        {
            // AcceptStatusCodes is kept as raw text, and this class does no parsing of it.
            return this.Properties.String(Names.AcceptStatusCodes);
        }

        [Bindable(true)]
        [ExpressionEditor]
        public String StatusCodeVariable()
        {
            return this.Properties.String(Names.StatusCodeVariable);
        }

        [Bindable(true)]
        [ExpressionEditor]
        public String RequestTimedOutVariable()
        {
            return this.Properties.String(Names.RequestTimedOutVariable);
        }


        [Bindable(true)]
        [ExpressionEditor]
        public String ContentVariable()
        {
            return this.Properties.String(Names.ContentVariable);
        }


        public WebResponse ContentVariable(String contentVariable)
        {
            this.Properties.String(Names.ContentVariable, contentVariable);
            return this;
        }

        public WebResponse AcceptStatusCodes(String acceptStatusCodes)
        {
            this.Properties.String(Names.AcceptStatusCodes, acceptStatusCodes);
            return this;
        }

        public WebResponse StatusCodeVariable(String statusCodeVariable)
        {
            this.Properties.String(Names.StatusCodeVariable, statusCodeVariable);
            return this;
        }
    }
}
