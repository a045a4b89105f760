/*
 * Copies the Errors, Confirmations and NotifiedItems sections of a response XML element into a
 * Result; a section that is absent leaves the matching part of the Result untouched.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.domainnotification;
using alnevan.galnelio.message;
using alnevan.galnelio.property;

namespace alnevan.galnelio.service
{
    using alnevan.galnelio.utility;
    using System.Linq;
    using System.Xml.Linq;

    public static class ResultHelper
    {
        public static void FillResult(XElement resultXml, Result result)
        {
            XElement errorsXml = resultXml.Element("Errors");

            // Only child elements named Error are read; other children of Errors are skipped.
            if (errorsXml != null && errorsXml.Elements().Count() > 0)
            {
                foreach (XElement errorMessageXml in errorsXml.Elements("Error"))
                {
                    // SubCode is read from the ErrorCode field, not from a field named SubCode.
                    var error = new ErrorMessage
                    {
                        Type = errorMessageXml.GetString("Type"),
                        Code = errorMessageXml.GetLong("Code"),
                        SubCode = errorMessageXml.GetLong("ErrorCode"),
                        Caption = errorMessageXml.GetString("Caption"),
                        Detail = errorMessageXml.GetString("Detail")
                    };

                    result.AddError(error);
                }
            }

            XElement confirmationsXml = resultXml.Element("Confirmations");

            if (confirmationsXml != null)
            {
                foreach (XElement confirmationXml in confirmationsXml.Elements("Confirmation"))
                {
                    string caption = confirmationXml.GetString("Caption");
                    string detail = confirmationXml.GetString("Detail");

                    // Each Confirmation element is passed on as its caption and detail pair, in
                    // document order.
                    result.AddConfirmation(caption, detail);
                }
            }

            XElement notifiedItemsXml = resultXml.Element("NotifiedItems");

            if (notifiedItemsXml != null)
            {
                // NotifiedItems replaces any existing collection on the result rather than being
                // merged into it.
                var itemsXml = new PropertyCollection(notifiedItemsXml);
                result.NotifiedItems = new NotifiedItemCollection(itemsXml);
            }
        }
    }
}
