/*
 * Checks internal settings on two recurrence models. An App recurrence must keep its
 * RecurrenceInternal transaction mode, both on the live object and through an XML round trip.
 * Supplement recurrence changes created from XML must give back their internal type and, for Add,
 * the nested recurrences.
 */
using alnevan.galnelio.App.recurrence;
using alnevan.galnelio.app.supplement;
using alnevan.galnelio.property;
using Xunit;
using Recurrence = alnevan.galnelio.App.recurrence.Recurrence;
using RecurrenceInternal = alnevan.galnelio.App.recurrence.RecurrenceInternal;

namespace Program.Tests.galnelio
{
    public class RecurrenceTests
    {
        [Fact]
        public void TheInternalSettingsGivenToARecurrenceAreKeptAndComeBackAfterReload()
        {
            var recurrence = new Recurrence().Name("Weekly")
                .Internal(new RecurrenceInternal().TransactionMode(RecurrenceInternal.TransactionModeType.Manual));

            // Writing Properties out as XML text and parsing it again acts as the save and the
            // reload.
            var back = new Recurrence(PropertyCollection.Parse(recurrence.Properties.CreateXml().ToString()));

            Assert.Equal(RecurrenceInternal.TransactionModeType.Manual, recurrence.Internal().TransactionMode());
            // If Internal is lost, the null-conditional makes the comparison fail instead of
            // throwing.
            Assert.Equal(RecurrenceInternal.TransactionModeType.Manual, back.Internal()?.TransactionMode());
        }

        [Fact]
        public void AStoredRecurrenceChangeGivesBackItsInternalSettings()
        {
            // Copy carries Internal.Type as a dotted attribute on its own element.
            var copy = alnevan.galnelio.app.supplement.Recurrence.Create(PropertyCollection.Parse("<Copy Name=\"Weekly\" Internal.Type=\"Manual\" />"));
            // The cast expects Create to build an AddRecurrence from the element name Add. Its
            // Recurrence child becomes the single entry in Recurrences.
            var add = (AddRecurrence)alnevan.galnelio.app.supplement.Recurrence.Create(PropertyCollection.Parse("<Add Internal.Type=\"Automatic\"><Recurrence Name=\"Weekly\" /></Add>"));

            Assert.Equal(RecurrenceInternalType.Manual, copy.Internal()?.Type());
            Assert.Equal(RecurrenceInternalType.Automatic, add.Internal()?.Type());
            Assert.Equal("Weekly", Assert.Single(add.Recurrences()).Name());
        }
    }
}
