/*
 * Wraps twenty Execute commands with ServiceHelper and unwraps them again, covering a packed
 * request, requests where packing is left out, and a service response that carries extra flags.
 * Unwrap returns the element holding the commands and reports the request options through its out
 * parameter.
 */
using System.Linq;
using alnevan.galnelio.service;
using alnevan.galnelio.utility;
using Xunit;

namespace Program.Tests.galnelio
{
    public class RequestPackingTests
    {
        /// <summary>
        /// Twenty commands with ids 0 to 19 give a request long enough to be packed.
        /// </summary>
        private static readonly string Commands = string.Concat(Enumerable.Range(0, 20).Select(i => $"<Execute Id=\"{i}\" CommandName=\"Partition.GetItems\" />"));

        [Fact]
        public void ALongRequestIsPackedAndUnwrapsToTheSameCommands()
        {
            // The true argument allows packing; the last argument is an activity identifier.
            var wrapped = ServiceHelper.WrapRequest(Commands, true, "activity-1");

            var unwrapped = wrapped.Unwrap(out var options);

            // Once packed, the command markup no longer appears as plain text.
            Assert.DoesNotContain("<Execute", wrapped);
            // After unwrapping, the Payload attribute is gone and the commands are back as child
            // elements in their order, the last one with id 19.
            Assert.Null(unwrapped.Attribute("Payload"));
            Assert.Equal(20, unwrapped.Elements("Execute").Count());
            Assert.Equal("19", unwrapped.Elements("Execute").Last().Attribute("Id").Value);
            Assert.False(options.DisablePacking);
        }

        [Fact]
        public void PackingIsLeftOutWhenNotAllowedOrTurnedOffForTheThread()
        {
            var notAllowed = ServiceHelper.WrapRequest(Commands, false, "activity-2");
            // RunUnCompressedAndUnPacked turns packing off for the call it runs, even though that
            // call allows packing.
            var turnedOff = ServiceHelper.RunUnCompressedAndUnPacked(() => ServiceHelper.WrapRequest(Commands, true, "activity-3"));

            Assert.Contains("<Execute Id=\"0\"", notAllowed);
            Assert.Contains("<Execute Id=\"0\"", turnedOff);
            Assert.Equal(20, turnedOff.Unwrap(out _).Elements("Execute").Count());
        }

        [Fact]
        public void AResponsePackedByTheServiceUnwrapsWithItsFlags()
        {
            // The 42 and true arguments come back as the T and L attributes, with true written as
            // 1.
            var wrapped = ServiceHelper.WrapResponse(Commands, false, 42, true);

            var unwrapped = wrapped.Unwrap(out _);

            Assert.Equal("42", unwrapped.Attribute("T").Value);
            Assert.Equal("1", unwrapped.Attribute("L").Value);
            Assert.Equal(20, unwrapped.Elements("Execute").Count());
        }
    }
}
