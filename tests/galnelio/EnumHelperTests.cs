/*
 * Checks how EnumHelper writes and parses flags enums whose backing type is not int, and what
 * Parse returns when a name matches no member.
 */
using System;
using alnevan.galnelio.utility;
using Xunit;

namespace Program.Tests.galnelio
{
    public class EnumHelperTests
    {
        [Flags]
        private enum ByteFlags : byte { None = 0, A = 1, B = 2 }

        [Flags]
        private enum LongFlags : long { A = 1, B = 2 }

        [Fact]
        public void AByteBackedFlagsValueIsWritten()
        {
            // The expected text lists None even though its value is zero, then A and B, joined by
            // | in declaration order.
            Assert.Equal("None|A|B", EnumHelper<ByteFlags>.ToString(ByteFlags.A | ByteFlags.B));
        }

        [Fact]
        public void ALongBackedFlagsEnumIsParsed()
        {
            Assert.Equal(LongFlags.A | LongFlags.B, EnumHelper<LongFlags>.Parse("A|B"));
        }

        [Fact]
        public void AnUnknownFlagNameGivesTheDefault()
        {
            // The second argument, A, is what Parse returns when "C" names no member of ByteFlags.
            Assert.Equal(ByteFlags.A, EnumHelper<ByteFlags>.Parse("C", ByteFlags.A));
        }
    }
}
