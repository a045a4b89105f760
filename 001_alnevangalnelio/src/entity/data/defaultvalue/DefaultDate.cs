/*
 * Produces a default date value that is either a fixed absolute date or the current time shifted
 * by an offset. The string constructor parses configuration text into these settings and throws on
 * input it cannot parse. Value computes the date when called, so relative defaults move with the
 * clock. Passing a session converts the base time from UTC to that session's local time, and the
 * session is remembered for later calls.
 */
using System;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.session;

namespace alnevan.galnelio.entity.data.defaultvalue
{
    public class DefaultDate : DefaultValueBase
    {
        private bool _isRelativeDate;
        private DefaultDateOffsetEnum _offSetEnum;
        private DateTime? _absoluteDate;
        private int _offsetValue;
        /// <summary>
        /// Set by Value(object) and kept afterwards, so later parameterless Value calls still
        /// convert to that session's local time.
        /// </summary>
        private object _session;

        public bool IsRelativeDate
        {
            get { return _isRelativeDate; }
            set { _isRelativeDate = value; }
        }

        public DefaultDateOffsetEnum OffSetEnum
        {
            get { return _offSetEnum; }
            set { _offSetEnum = value; }
        }

        public DateTime? AbsoluteDate
        {
            get { return _absoluteDate; }
            set { _absoluteDate = value; }
        }

        public int OffsetValue
        {
            get { return _offsetValue; }
            set { _offsetValue = value; }
        }

        public DefaultDate()
        {
            DataType = EntityAttributeDataType.Date;
        }

        /// <summary>
        /// Copies the date settings, data type and culture; the condition is rebuilt from a clone
        /// of its properties. The stored session is not carried over.
        /// </summary>
        public DefaultDate(DefaultDate defaultDate)
        {
            IsRelativeDate = defaultDate.IsRelativeDate;
            OffSetEnum = defaultDate.OffSetEnum;
            AbsoluteDate = defaultDate.AbsoluteDate;
            OffsetValue = defaultDate.OffsetValue;
            DataType = defaultDate.DataType;
            CultureCode = defaultDate.CultureCode;
            if (defaultDate.Condition != null)
                Condition = new ConditionCollection(defaultDate.Condition.Properties.Clone());
        }

        /// <summary>
        /// Throws on an unparseable absolute date or offset name. An empty offset string means
        /// None, and an empty absolute date leaves the value relative.
        /// </summary>
        public DefaultDate(bool isRelativeDate, string offSetEnumString, int offsetValue, string absoluteDate)
        {
            DataType = EntityAttributeDataType.Date;
            IsRelativeDate = isRelativeDate;

            if (string.IsNullOrEmpty(absoluteDate))
            {
                AbsoluteDate = null;
            }
            else
            {
                DateTime aD;
                // DateTime.TryParse uses the current culture, so the same text can parse
                // differently on machines with different culture settings.
                if (DateTime.TryParse(absoluteDate, out aD))
                {
                    AbsoluteDate = aD;
                }
                else
                {
                    throw new Exception("Invalid Absolute DateTime " + absoluteDate);
                }
            }
            OffsetValue = offsetValue;
            if (string.IsNullOrEmpty(offSetEnumString))
            {
                OffSetEnum = DefaultDateOffsetEnum.None;
            }
            else
            {
                DefaultDateOffsetEnum enumval;
                // The parse ignores case, so "week" works. Enum.TryParse also accepts numeric
                // strings, so "2" yields Week.
                if (Enum.TryParse(offSetEnumString, true, out enumval))
                {
                    OffSetEnum = enumval;
                }
                else
                {
                    throw new Exception("Invalid value of " + offSetEnumString + " for Date Offset. Valid values are None, Day, Week, Month, or Year");
                }
            }
        }

        public object Value(object session)
        {
            // The session stays stored in the field after this call.
            _session = session;
            return Value();
        }

        public override object Value()
        {
            // A value that is neither relative nor absolute yields null.
            if (IsEmpty())
            {
                return null;
            }
            // An absolute date wins even when IsRelativeDate is true, and no offset is applied to
            // it.
            if (AbsoluteDate != null)
            {
                return AbsoluteDate;
            }
            var utcDate = DateTime.UtcNow;
            if (_session != null)
            {
                // The session must be a SessionInstance; any other object type throws an
                // InvalidCastException here.
                utcDate = DateHelper.ConvertUtcDateTimeToLocal((SessionInstance)_session, utcDate);
            }
            switch (OffSetEnum)
            {
                case DefaultDateOffsetEnum.None:
                    return utcDate;
                case DefaultDateOffsetEnum.Day:
                    return utcDate.AddDays(OffsetValue);
                case DefaultDateOffsetEnum.Week:
                    // Weeks are counted as days; for example, OffsetValue 2 adds 14 days, and a
                    // negative value moves the date back.
                    return utcDate.AddDays(OffsetValue * 7);
                case DefaultDateOffsetEnum.Month:
                    return utcDate.AddMonths(OffsetValue);
                case DefaultDateOffsetEnum.Year:
                    return utcDate.AddYears(OffsetValue);
                default:
                    // Reached only for numeric enum values outside the named members, which
                    // Enum.TryParse can produce from digit strings such as "9".
                    return DateTime.MinValue;
            }
        }

        /// <summary>
        /// A relative date with offset None is not empty and yields the current time.
        /// </summary>
        public override bool IsEmpty()
        {
            return !IsRelativeDate && (AbsoluteDate == null);
        }

        public enum DefaultDateOffsetEnum
        {
            None,
            Day,
            Week,
            Month,
            Year
        };
    }
}
