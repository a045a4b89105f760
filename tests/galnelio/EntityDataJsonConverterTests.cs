/*
 * Checks that EntityDataJsonConverter carries a record's access level through JSON as header data,
 * so after ConvertBack it is read by AccessLevel() and no AccessLevel attribute appears.
 */
using alnevan.galnelio.hub.entity;
using Xunit;

namespace Program.Tests.galnelio
{
    public class EntityDataJsonConverterTests
    {
        [Fact]
        public void TheAccessLevelComesBackAsAHeaderAndNotAsAnAttribute()
        {
            var record = new EntityData().EntityDef("Sales.Order").Id(41).AccessLevel(2);
            record.String("Number", "SO-1");

            var back = EntityDataJsonConverter.ConvertBack(EntityDataJsonConverter.Convert(record));

            Assert.Equal(2, back.AccessLevel());
            Assert.Equal("SO-1", back.String("Number"));
            Assert.False(back.HasAttribute("AccessLevel", false));
        }
    }
}
