/*
 * Turns any object into a FetchRecord by reflection over its public properties. Nested objects
 * become nested records, and collections become arrays in which strings and value types are kept
 * while other elements are mapped recursively. When conversion is on, DateTime values are moved
 * from UTC to the session's local time and marked Unspecified. Every property ends up as a JSON
 * token under its own name, with null kept as a null entry.
 */
using alnevan.galnelio.entity.data;
using alnevan.galnelio.session;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.datasource.fetch
{
    public static class FetchRecordMapper
    {
        public static FetchRecord ToFetchRecord(object obj, SessionInstance? sessionInstnace = null, bool convertToLocalTimezone = true)
        {
            var record = new FetchRecord();
            // Starts the record with an empty attribute map.
            record.attributes = [];
            foreach (var prop in obj.GetType().GetProperties())
            {
                var name = prop.Name;
                var val = prop.GetValue(obj);
                // Strings are excluded here although they are enumerable, so they stay whole
                // instead of turning into character lists.
                if (!prop.PropertyType.IsPrimitive && !prop.PropertyType.IsValueType && prop.PropertyType != typeof(string))
                {
                    if (val is IEnumerable a)
                    {
                        List<object> list = new List<object>();
                        foreach (var e in a)
                        {
                            // Strings and value types are kept as they are; any other element
                            // becomes its own FetchRecord.
                            if (e is string || e is ValueType)
                            {
                                list.Add(e);
                            }
                            else
                            {
                                list.Add(ToFetchRecord(e, sessionInstnace, convertToLocalTimezone));
                            }
                        }
                        // Any enumerable, a dictionary included, becomes a plain array of its
                        // elements.
                        val = list.ToArray();
                    }
                    else if (val != null)
                    {
                        // A single nested object becomes a nested record, mapped with the same
                        // session and conversion setting.
                        val = ToFetchRecord(val, sessionInstnace, convertToLocalTimezone);
                    }
                }
                else
                {
                    // Check for DateTime and DateTime? fields and convert to local datetime
                    if (convertToLocalTimezone && val != null)
                    {
                        // Only DateTime and DateTime? are converted; every other value type passes
                        // through unchanged.
                        if (prop.PropertyType == typeof(DateTime) || prop.PropertyType == typeof(DateTime?))
                        {
                            if (prop.PropertyType == typeof(DateTime?))
                            {
                                var nullableDateTime = val as DateTime?;
                                if (nullableDateTime.HasValue)
                                {
                                    // A session instance is assumed whenever conversion is on and
                                    // a date value is present.
                                    val = DateHelper.ConvertUtcDateTimeToLocal(sessionInstnace!, nullableDateTime.Value);
                                    // Newtonsoft.JsonConvert seems to pay special attention to times with Kind of DateTimeKind.Utc and outputs a trailing Z, so
                                    // reset the kind of timestamps we just converted to unspecified
                                    // so that they don't fail validation for lacking a trailing Z in the string.
                                    val = DateTime.SpecifyKind((DateTime)val, DateTimeKind.Unspecified);

                                }
                            }
                            else
                            {
                                // A non-nullable DateTime goes through the same conversion and
                                // kind reset as the nullable case.
                                val = DateHelper.ConvertUtcDateTimeToLocal(sessionInstnace!, (DateTime)val);
                                val = DateTime.SpecifyKind((DateTime)val, DateTimeKind.Unspecified);
                            }
                        }
                    }
                }
                // A null value is still stored under its name, so the key is present with a null
                // token.
                var json = val == null ? null : JToken.FromObject(val);
                record.attributes[name] = json;
            }
            return record;
        }
    }
}
