using alnevan.galnelio.App.recurrence;
using alnevan.galnelio.property;
using Xunit;

namespace Program.Tests.galnelio
{
    public class RecurrenceTests
    {
        [Fact]
        public void TheInternalSettingsGivenToARecurrenceAreKeptAndComeBackAfterReload()
        {
            var recurrence = new Recurrence().Name("Weekly")
                .Internal(new RecurrenceInternal().TransactionMode(RecurrenceInternal.TransactionModeType.Manual));

            var back = new Recurrence(PropertyCollection.Parse(recurrence.Properties.CreateXml().ToString()));

            Assert.Equal(RecurrenceInternal.TransactionModeType.Manual, recurrence.Internal().TransactionMode());
            Assert.Equal(RecurrenceInternal.TransactionModeType.Manual, back.Internal()?.TransactionMode());
        }
    }
}
