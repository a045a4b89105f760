/*
 * Converts DateTimes between local time and UTC, and formats or parses them by either a DateHelper
 * format value or a format string.
 */
using alnevan.galnelio.entity.data;
using System;

namespace alnevan.galnelio.hub.formatter
{
    public interface IConversionProvider
    {
        DateTime ConvertLocalDateTimeToUtc(DateTime dateTime);
        DateTime ConvertUtcDateTimeToLocal(DateTime dateTime);
        string FormatDateTime(DateTime? dateTime, DateHelper.DateTimeFormat format);
        string FormatDateTime(DateTime? dateTime, string format);
        DateTime ParseDateTime(string value);
    }
}
