/*
 * Adds extension methods on Entity that read a DateTime attribute and format it as a short date
 * for the given session through DateHelper. The second overload passes a fallback value on to
 * GetValueDateTime.
 */
using System;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.session;

namespace alnevan.galnelio.entity
{
    public static class EntityExtensions
    {
        public static string GetValueDateTimeShortDate(this Entity entity, string attributeName, SessionInstance session)
        {
            return DateHelper.FormatDateTime(entity.GetValueDateTime(attributeName), session, DateHelper.DateTimeFormat.DateShort);
        }
        public static string GetValueDateTimeShortDate(this Entity entity, string attributeName, DateTime defaultValue, SessionInstance session)
        {
            return DateHelper.FormatDateTime(entity.GetValueDateTime(attributeName, defaultValue), session, DateHelper.DateTimeFormat.DateShort);
        }
    }
}
