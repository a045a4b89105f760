/*
 * Writes a lock state that has only a creation time to XML and reads it back, checking that the
 * unset owner fields stay null and that the time survives.
 */
using System;
using alnevan.galnelio.entity.data.entitylock;
using alnevan.galnelio.entity.data.state;
using alnevan.galnelio.entity.data.state.loader;
using Xunit;

namespace Program.Tests.galnelio
{
    public class StateLoaderTests
    {
        [Fact]
        public void AStateWithoutOwnerDetailsIsWrittenAndReadBack()
        {
            var state = new State<EntityLock, EntityLockStateEnum>
            {
                CreatedDateTime = new DateTime(2024, 3, 5, 14, 30, 0, DateTimeKind.Utc)
            };
            var loader = new StateLoader<EntityLock, EntityLockStateEnum>();

            // CreateXmlFromState and CreateFromXml are the pair that round-trips a State.
            var back = loader.CreateFromXml(loader.CreateXmlFromState(state));

            Assert.Null(back.OwnerFirstName);
            Assert.Null(back.OwnerLastName);
            Assert.Null(back.PersonalDomainKey);
            // The read-back time is converted with ToUniversalTime before comparing, so only the
            // instant has to match, not the DateTimeKind.
            Assert.Equal(state.CreatedDateTime, back.CreatedDateTime.ToUniversalTime());
        }
    }
}
