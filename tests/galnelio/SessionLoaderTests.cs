/*
 * Checks that SessionLoader keeps AbsoluteLockMinutes and AbsoluteExpireMinutes as separate values
 * through a write and a read.
 */
using alnevan.galnelio.session;
using alnevan.galnelio.session.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class SessionLoaderTests
    {
        [Fact]
        public void TheAbsoluteLockAndExpireMinutesAreWrittenAndReadBackApart()
        {
            var loader = new SessionLoader();

            // The two values differ, 30 and 480, so a swap or a shared field shows up in the
            // assertions.
            var back = loader.CreateFromXml(loader.CreateXml(new Session { AbsoluteLockMinutes = 30, AbsoluteExpireMinutes = 480 }));

            Assert.Equal(30, back.AbsoluteLockMinutes);
            Assert.Equal(480, back.AbsoluteExpireMinutes);
        }
    }
}
