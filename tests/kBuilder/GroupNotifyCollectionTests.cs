using System.Collections.Generic;
using System.Linq;
using alnevan.resourcebuilder.kBuilder.Core;
using Xunit;

namespace Program.Tests.kBuilder
{
    public class GroupNotifyCollectionTests
    {
        private static IEnumerable<string> Yielded(params string[] items)
        {
            foreach (var item in items)
            {
                yield return item;
            }
        }

        /// <summary>
        /// Iterator methods and query results cannot be reset; the merged sequence still walks them.
        /// </summary>
        [Fact]
        public void CollectionsThatCannotBeResetAreWalkedInTurn()
        {
            var group = new GroupNotifyCollection(null, Yielded("a"), new[] { "b" }.Select(s => s), Yielded("c"));

            Assert.Equal(new object[] { "a", "b", "c" }, group.Cast<object>().ToArray());
        }
    }
}
