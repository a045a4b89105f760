/*
 * Checks DateHelper conversions. Daylight savings are added and backed out through a zone
 * adjustment. A date held as text is converted to UTC, an entity reached twice in a set is
 * converted only once, and milliseconds are kept when shifting to a zone offset.
 */
using System;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.session;
using alnevan.galnelio.timezone;
using Xunit;
using TimeZone = alnevan.galnelio.timezone.TimeZone;

namespace Program.Tests.galnelio
{
    public class DateHelperTests
    {
        [Fact]
        public void AddingDaylightSavingsMovesTheTimeForwardAndBackingItOutUndoesIt()
        {
            var zone = new TimeZone();
            // The adjustment spans all of 2024 with a one hour delta, so 10:00 on 1 June falls
            // inside it and becomes 11:00.
            zone.Adjustments.Add(new Adjustment { DateStart = new DateTime(2024, 1, 1), DateEnd = new DateTime(2024, 12, 31), DaylightDelta = TimeSpan.FromHours(1) });
            var ten = new DateTime(2024, 6, 1, 10, 0, 0);

            var added = DateHelper.AddDaylightSavings(zone, ten);

            Assert.Equal(new DateTime(2024, 6, 1, 11, 0, 0), added);
            Assert.Equal(ten, DateHelper.BackoutDaylightSavings(zone, added));
        }

        [Fact]
        public void ADateStoredAsTextIsConvertedToUtcWithoutThrowing()
        {
            var entity = new Entity("Sales.Order");
            // The value is a string rather than a DateTime. With null as the second argument, it
            // must come back as the parsed date, 10:00, unshifted.
            entity.AddAttribute(new EntityAttribute(EntityAttributeDataType.DateTime, "Due", "2024-06-01 10:00:00"));

            DateHelper.ConvertEntityDateTimesToUTC(entity, null, new System.Collections.Generic.HashSet<Entity>());

            Assert.Equal(new DateTime(2024, 6, 1, 10, 0, 0), entity.Attributes[0].Value);
        }

        [Fact]
        public void AnEntityReachedFromTwoEntitiesOfTheSetIsConvertedToLocalTimeOnce()
        {
            var shared = new Entity("Sales.Line");
            shared.AddAttribute(new EntityAttribute(EntityAttributeDataType.DateTime, "Due", new DateTime(2024, 6, 1, 10, 0, 0)));
            var set = new EntitySet();
            // Both orders list the same shared line, so a conversion that visited it once per
            // order would shift it twice.
            foreach (var name in new[] { "First", "Second" })
            {
                var lines = new EntitySet();
                lines.AddEntity(shared);
                var order = new Entity("Sales.Order");
                order.AddAttribute(new EntityAttribute(EntityAttributeDataType.Entity, "Lines", lines));
                set.AddEntity(order);
            }
            var session = new SessionInstance(new Session { TimeZone = new TimeZone { BaseUtcOffset = TimeSpan.FromHours(2) } }, null, null);

            DateHelper.ConvertEntitySetDateTimesToLocal(set, session);

            // With a base offset of two hours, 10:00 becomes 12:00; a second pass over the shared
            // line would give 14:00.
            Assert.Equal(new DateTime(2024, 6, 1, 12, 0, 0), shared.Attributes[0].Value);
        }

        [Fact]
        public void ConvertingToZoneTimeKeepsTheMilliseconds()
        {
            var entity = new Entity("Sales.Order");
            entity.AddAttribute(new EntityAttribute(EntityAttributeDataType.DateTime, "Due", new DateTime(2024, 6, 1, 10, 0, 0, 250)));

            // The 250 milliseconds must survive the two hour shift, giving 12:00:00.250.
            DateHelper.ConvertEntityDateTimesToTimeZoneTime(entity, new TimeZone { BaseUtcOffset = TimeSpan.FromHours(2) });

            Assert.Equal(new DateTime(2024, 6, 1, 12, 0, 0, 250), entity.Attributes[0].Value);
        }
    }
}
