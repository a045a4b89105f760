/*
 * Checks the merged sequence over several collections. Sequences that cannot be reset, such as
 * iterator results and LINQ projections, still come out in argument order. An item added to a
 * later observable collection is reported at an index that counts the items of the collections
 * before it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Caliburn.Micro;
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
            // No event aggregator is given here, and none of these sequences raises change events.
            var group = new GroupNotifyCollection(null, Yielded("a"), new[] { "b" }.Select(s => s), Yielded("c"));

            Assert.Equal(new object[] { "a", "b", "c" }, group.Cast<object>().ToArray());
        }

        [Fact]
        public void AnItemAddedToTheSecondCollectionIsReportedAtItsPlaceInTheMergedSequence()
        {
            var second = new ObservableCollection<string> { "c" };
            var group = new GroupNotifyCollection(new EventAggregator(), new ObservableCollection<string> { "a", "b" }, second);
            var index = -1;
            group.CollectionChanged += (sender, e) => index = e.NewStartingIndex;

            second.Add("d");

            // The first collection holds 2 items and "d" lands at index 1 of the second, so its
            // merged index is 2 + 1 = 3.
            Assert.Equal(3, index);
        }
    }
}
