/*
 * Reads a DocuSign envelope status reply, whose elements are in the DocuSign API 3.0 namespace,
 * into a DocuSignEnvelopeInfo. It fills in the envelope status, sender, ids, three timestamps, one
 * entry per recipient status, two known custom fields and the listed documents. Timestamps are
 * parsed by hand from text of the form year-month-dayThour:minute:second.fraction. When the loader
 * was built with a time zone, each parsed time is read as local time in that zone and shifted to
 * UTC. createXml adds nothing, so only reading has an effect.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.signature.loader
{
  public class DocuSignEnvelopeInfoLoader : LoaderBase<DocuSignEnvelopeInfo>
  {
    /// <summary>
    /// Null unless set by CreateWithTimeZoneTranslation; while it is null, convertToDateTime
    /// returns times as written, without shifting.
    /// </summary>
    private TimeZoneInfo _conversionTimeZone;

    public static DocuSignEnvelopeInfoLoader CreateWithTimeZoneTranslation(
      TimeZoneInfo timeZoneConversion)
    {
      return new DocuSignEnvelopeInfoLoader() { _conversionTimeZone = timeZoneConversion };
    }

    public DocuSignEnvelopeInfoLoader()
      : this((SessionInstance)null)
    {
    }

    public DocuSignEnvelopeInfoLoader(SessionInstance session)
      : base((XName)"Domain", (XName)"Domains", session)
    {
    }

    /// <summary>
    /// Status, Email and UserName must be present under EnvelopeStatus, because reading .Value on a
    /// missing element throws a NullReferenceException. The other envelope fields become null when
    /// their elements are absent.
    /// </summary>
    protected override void createFromXml(XElement envelopeInfoElement, DocuSignEnvelopeInfo envelopeInfo)
    {
      XNamespace apiNamespace = (XNamespace)"http://www.docusign.net/API/3.0";
      XElement envelopeStatus = envelopeInfoElement.Element(apiNamespace + "EnvelopeStatus");
      envelopeInfo.Status = envelopeStatus.Element(apiNamespace + "Status").Value;
      envelopeInfo.Email = envelopeStatus.Element(apiNamespace + "Email").Value;
      envelopeInfo.UserName = envelopeStatus.Element(apiNamespace + "UserName").Value;
      envelopeInfo.VoidedReason = envelopeStatus.Element(apiNamespace + "VoidReason")?.Value;
      envelopeInfo.EnvelopeId = envelopeStatus.Element(apiNamespace + "EnvelopeID")?.Value;
      string timeGenerated = envelopeStatus.Element(apiNamespace + "TimeGenerated")?.Value;
      string created = envelopeStatus.Element(apiNamespace + "Created")?.Value;
      string sent = envelopeStatus.Element(apiNamespace + "Sent")?.Value;
      envelopeInfo.TimeGenerated = convertToDateTime(timeGenerated);
      envelopeInfo.Created = convertToDateTime(created);
      envelopeInfo.Sent = convertToDateTime(sent);
      // Descendants searches every depth below EnvelopeStatus; each RecipientStatus found becomes
      // one recipient entry, added in document order.
      IEnumerable<XElement> recipientStatuses = envelopeStatus.Descendants(apiNamespace + "RecipientStatus");
      if (recipientStatuses != null && recipientStatuses.Any<XElement>())
      {
        foreach (XElement recipientStatusElement in recipientStatuses)
        {
          // Routing order stays 0 when the element is missing, empty or not an integer, because
          // TryParse also writes 0 when it fails.
          int routingOrder = 0;
          string routingOrderText = recipientStatusElement.Element(apiNamespace + "RoutingOrder")?.Value;
          if (!string.IsNullOrEmpty(routingOrderText))
            int.TryParse(routingOrderText, out routingOrder);
          string email = recipientStatusElement.Element(apiNamespace + "Email").Value;
          string userName = recipientStatusElement.Element(apiNamespace + "UserName").Value;
          string status = recipientStatusElement.Element(apiNamespace + "Status").Value;
          string recipientSent = recipientStatusElement.Element(apiNamespace + "Sent")?.Value;
          string recipientDelivered = recipientStatusElement.Element(apiNamespace + "Delivered")?.Value;
          string recipientSigned = recipientStatusElement.Element(apiNamespace + "Signed")?.Value;
          // Each recipient time stays null when its element is missing or empty, and also when
          // convertToDateTime cannot parse it.
          DateTime? sentOn = new DateTime?();
          if (!string.IsNullOrEmpty(recipientSent))
            sentOn = convertToDateTime(recipientSent);
          DateTime? deliveredOn = new DateTime?();
          if (!string.IsNullOrEmpty(recipientDelivered))
            deliveredOn = convertToDateTime(recipientDelivered);
          DateTime? signedOn = new DateTime?();
          if (!string.IsNullOrEmpty(recipientSigned))
            signedOn = convertToDateTime(recipientSigned);
          string declineReason = null;
          XElement declineReasonElement = recipientStatusElement.Element(apiNamespace + "DeclineReason");
          if (declineReasonElement != null)
            declineReason = declineReasonElement.Value;
          DocuSignRecipientStatus docuSignRecipientStatus = new DocuSignRecipientStatus()
          {
            RoutingOrder = routingOrder,
            Email = email,
            UserName = userName,
            Status = status,
            DeclineReason = declineReason,
            SentOn = sentOn,
            DeliveredOn = deliveredOn,
            SignedOn = signedOn
          };
          envelopeInfo.RecipientStatuses.Add(docuSignRecipientStatus);
        }
      }
      // Only fields that have both a Name and a Value are used, and only RequestHost and
      // RequestEntityKey are kept. If a name repeats, the later field wins. The continue
      // statements move on to the next field.
      IEnumerable<XElement> customFields = envelopeStatus.Descendants(apiNamespace + "CustomField");
      if (customFields != null && customFields.Any<XElement>())
      {
        foreach (XElement customField in customFields)
        {
          string name = customField.Element(apiNamespace + "Name")?.Value;
          string value = customField.Element(apiNamespace + "Value")?.Value;
          if (name != null && value != null)
          {
            switch (name)
            {
              case "RequestHost":
                envelopeInfo.RequestHost = value;
                continue;
              case "RequestEntityKey":
                envelopeInfo.RequestEntityKey = new EntityKey(value);
                continue;
              default:
                continue;
            }
          }
        }
      }
      // Documents are searched from the whole reply element, not just EnvelopeStatus. If none are
      // found, the method ends here.
      IEnumerable<XElement> documentStatuses = envelopeInfoElement.Descendants(apiNamespace + "DocumentStatus");
      if (documentStatuses == null || !documentStatuses.Any<XElement>())
        return;
      foreach (XElement documentStatus in documentStatuses)
      {
        DocuSignDocument docuSignDocument = new DocuSignDocument();
        docuSignDocument.Name = documentStatus.Element(apiNamespace + "Name").Value;
        docuSignDocument.Id = documentStatus.Element(apiNamespace + "ID").Value;
        envelopeInfo.Documents.Add(docuSignDocument);
      }
    }

    /// <summary>
    /// Returns null for null or empty text, and for any text that fails to parse, because every
    /// exception is caught below.
    /// </summary>
    private DateTime? convertToDateTime(string candidateDateTime)
    {
      if (string.IsNullOrEmpty(candidateDateTime))
        return new DateTime?();
      try
      {
        // Text without a 'T', or without all its date and time pieces, makes an index fail and so
        // yields null.
        string[] dateTimeParts = candidateDateTime.Split('T');
        string[] dateParts = dateTimeParts[0].Split('-');
        string[] timeParts = dateTimeParts[1].Split(':');
        string[] secondParts = timeParts[2].Split('.');
        int year = int.Parse(dateParts[0]);
        int month = int.Parse(dateParts[1]);
        int day = int.Parse(dateParts[2]);
        int hour = int.Parse(timeParts[0]);
        int minute = int.Parse(timeParts[1]);
        // The full seconds text, fraction included, is parsed as a decimal in the invariant
        // culture, while second keeps only the whole part.
        decimal seconds = decimal.Parse(timeParts[2], CultureInfo.InvariantCulture);
        int second = int.Parse(secondParts[0]);
        // The fraction is scaled by 999 and truncated. For example, seconds text "07.5" gives (7.5
        // minus 7) times 999, which is 499.5, and that becomes 499 milliseconds.
        int millisecond = (int) (new Decimal(999) * (seconds - (Decimal) second));
        DateTime dateTime = new DateTime(year, month, day, hour, minute, second, millisecond);
        // The parsed time has no Kind, so GetUtcOffset reads it as local time in the zone, and
        // subtracting the offset turns it into UTC. With an offset of minus five hours, 10:00
        // becomes 15:00.
        if (this._conversionTimeZone != null)
        {
          TimeSpan utcOffset = this._conversionTimeZone.GetUtcOffset(dateTime);
          return new DateTime?(dateTime.Subtract(utcOffset));
        }
        return new DateTime?(dateTime);
      }
      catch
      {
        // Any failure, including a month or day that the DateTime constructor rejects, gives null
        // instead of an exception.
        return new DateTime?();
      }
    }

    /// <summary>
    /// Left empty, so converting an envelope to XML adds nothing to the element.
    /// </summary>
    protected override void createXml(DocuSignEnvelopeInfo envelopeInfo, XElement envelopeInfoElement)
    {
    }
  }
}
