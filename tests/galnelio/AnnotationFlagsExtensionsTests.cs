/*
 * Checks that AddAnnotationFlag appends locked to a comma-separated flag string even when an
 * existing flag only ends in that word.
 */
using alnevan.galnelio.pdf.overlay.annotations;
using Xunit;

namespace Program.Tests.galnelio
{
    public class AnnotationFlagsExtensionsTests
    {
        [Fact]
        public void ALongerFlagThatEndsInLockedDoesNotStopLockedBeingAdded()
        {
            Assert.Equal("translation-locked,locked", "translation-locked".AddAnnotationFlag(AnnotationFlags.Locked));
        }
    }
}
