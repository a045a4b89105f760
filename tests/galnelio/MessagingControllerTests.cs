/*
 * Checks that PerformNoEmailCheck calls its callback for a partition participant, even when the
 * controller is built with null service settings.
 */
using alnevan.galnelio.controller;
using alnevan.galnelio.messaging;
using alnevan.galnelio.service;
using Xunit;

namespace Program.Tests.galnelio
{
    public class MessagingControllerTests
    {
        [Fact]
        public void ANoEmailCheckOfAPartitionParticipantAnswersTheCaller()
        {
            var controller = new MessagingController(new ControllerSettings((ServiceSettings)null), new ControllerState());
            bool answered = false;

            // The callback only sets a flag; the test checks that it was called, not what result
            // it received.
            controller.PerformNoEmailCheck(new MessageParticipant(MessageParticipantType.Partition), result => answered = true);

            Assert.True(answered);
        }
    }
}
