/*
 * Runs the filter prompt's view models over a stored Filter, with two stub value providers that
 * finish at once. The tests check several things: a condition reads its stored value through the
 * matching editor, and adding or deleting items changes the stored group too. They also check that
 * date comparisons reset the value type and raise visibility changes, that picked records are
 * stored as ids, and that a single-key comparison drops every lookup key but the first.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using alnevan.galnelio.reporting.filtering;
using alnevan.reporting.Filtering;
using Xunit;

namespace Program.Tests.reporting
{
    public class FilterViewModelTests
    {
        /// <summary>
        /// Loads no values: the filters tested here need none.
        /// </summary>
        private sealed class NoValuesProvider : IFilterValuesProvider
        {
            /// <summary>
            /// Finishes at once: it runs the callback, if one is given, and returns a completed
            /// task, so nothing waits on loading.
            /// </summary>
            public Task RefreshFilterValues(FilterValueViewModel filterValueViewModel, CancellationToken cancellationToken, long[] entityIds = null, Action onCompletion = null)
            {
                onCompletion?.Invoke();
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Like kBuilder's filter prompt, loads the keys of a lookup list and then calls back.
        /// </summary>
        private sealed class LookupKeysProvider : IFilterValuesProvider
        {
            public Task RefreshFilterValues(FilterValueViewModel filterValueViewModel, CancellationToken cancellationToken, long[] entityIds = null, Action onCompletion = null)
            {
                // Adds keys 3, 5 and 7 to the lookup's values; a stored value of "3,7" then
                // matches two of them.
                foreach (var key in new[] { "3", "5", "7" })
                {
                    ((LookupFilterValueViewModel)filterValueViewModel).Values.Add(key);
                }
                onCompletion?.Invoke();
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// The root that kBuilder's filter prompt edits.
        /// </summary>
        private static FilterViewModel Root(Filter filter)
        {
            // The root is built from the stored filter, so each item already in the filter shows
            // up in Items.
            return new FilterViewModel(new NoValuesProvider(), filter);
        }

        [Fact]
        public void AConditionReadsItsStoredValueThroughTheMatchingEditor()
        {
            var group = new Filter();
            // Builds the stored condition with chained calls: path Candidate.Name, a Contains
            // comparison, and the text Smith.
            group.Add(new DataFilterItem().Path("Candidate.Name").FilterValue(new StringFilterValue().Comparison(StringFilterValue.StringFilterComparison.Contains).Value("Smith")));

            // The one stored item gives one condition view model, and the string filter value
            // gives it a string editor.
            var condition = Assert.IsType<DataFilterItemViewModel>(Assert.Single(Root(group).Items));
            var value = Assert.IsType<StringFilterValueViewModel>(condition.FilterValue);

            Assert.Equal("Candidate.Name", condition.Path);
            Assert.Equal("Smith", value.Value);
            // Contains needs text, so the value is shown; IsEmpty needs none, so the value is
            // hidden.
            Assert.True(value.ShouldShowValue);
            value.Comparison = StringFilterValue.StringFilterComparison.IsEmpty;
            Assert.False(value.ShouldShowValue);
        }

        [Fact]
        public void AddingAndDeletingConditionsChangesTheStoredGroup()
        {
            var group = new Filter();
            var root = Root(group);

            // Each command adds a view model and also adds an item to the stored group, so the
            // group holds two items afterwards.
            root.AddDataCommand.Execute(null);
            root.AddGroupCommand.Execute(null);
            var condition = (DataFilterItemViewModel)root.Items[0];
            // Assigning a new editor writes a BoolFilterValue into the stored data item.
            condition.FilterValue = new BoolFilterValueViewModel(condition);

            Assert.Equal(2, group.Count());
            Assert.IsType<BoolFilterValue>(((DataFilterItem)group.First()).FilterValue());

            // Deleting the condition removes it from both Items and the stored group, leaving only
            // the group item.
            condition.DeleteCommand.Execute(null);

            Assert.IsType<GroupFilterItemViewModel>(Assert.Single(root.Items));
            Assert.IsType<GroupFilterItem>(Assert.Single(group));
        }

        [Fact]
        public void AnEqualityComparisonPutsADateFilterBackOnAFixedValue()
        {
            var root = Root(new Filter());
            var condition = new DataFilterItemViewModel(root);
            var date = new DateTimeFilterValueViewModel(condition) { IsDate = true };
            // GreaterThan with an offset value type shows the offset field.
            date.Comparison = DateTimeFilterValue.DateTimeFilterComparison.GreaterThan;
            date.ValueType = DateTimeValueType.DateTimeOffset;
            Assert.True(date.ShouldShowOffset);

            // Equals puts the value type back on SpecificDateTime, shows the date picker and hides
            // the value type choice.
            date.Comparison = DateTimeFilterValue.DateTimeFilterComparison.Equals;

            Assert.Equal(DateTimeValueType.SpecificDateTime, date.ValueType);
            Assert.True(date.ShouldShowDate);
            Assert.False(date.ShouldShowValueType);
        }

        [Fact]
        public void ClearingTheDateFlagTellsTheViewToHideTheOffsetAndTheValueType()
        {
            var date = new DateTimeFilterValueViewModel(new DataFilterItemViewModel(Root(new Filter()))) { IsDate = true };
            date.Comparison = DateTimeFilterValue.DateTimeFilterComparison.GreaterThan;
            date.ValueType = DateTimeValueType.DateTimeOffset;
            var raised = new System.Collections.Generic.List<string>();
            // The handler is attached only after setup, so it records just the changes raised by
            // clearing IsDate.
            date.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            date.IsDate = false;

            Assert.Contains(nameof(date.ShouldShowOffset), raised);
            Assert.Contains(nameof(date.ShouldShowValueType), raised);
        }

        [Fact]
        public void PickedRecordsAreStoredAsTheirIdsAndAOneToOneLinkKeepsTheLastPick()
        {
            var condition = new DataFilterItemViewModel(Root(new Filter()));
            var entity = new EntityFilterValueViewModel(condition, null) { EntityDef = "alnevan_PeopleManager.alnevan_Contact" };
            condition.FilterValue = entity;

            // Ids 4 and 9 are stored comma-joined in the order they were picked: "4,9".
            entity.AddSelectedItemCommand.Execute(new EntityFilterValueViewModel.EntityValueViewModel { Id = 4, Label = "Ann" });
            entity.AddSelectedItemCommand.Execute(new EntityFilterValueViewModel.EntityValueViewModel { Id = 9, Label = "Bob" });
            Assert.Equal("4,9", ((EntityFilterValue)condition.DataFilterItem.FilterValue()).Values());

            // Once the link is one-to-one, picking 7 replaces the earlier picks, leaving "7".
            entity.IsOneToOne = true;
            entity.AddSelectedItemCommand.Execute(new EntityFilterValueViewModel.EntityValueViewModel { Id = 7, Label = "Cy" });
            Assert.Equal("7", entity.EntityFilterValue.Values());

            // Removing the one remaining pick stores an empty string, not null.
            entity.RemoveSelectedItemCommand.Execute(Assert.Single(entity.SelectedEntityValues));
            Assert.Equal(string.Empty, entity.EntityFilterValue.Values());
        }

        [Fact]
        public void ASingleKeyComparisonKeepsOnlyTheFirstLookupKey()
        {
            var condition = new DataFilterItemViewModel(Root(new Filter()));
            // Two keys are stored for IsInList; switching to NotEquals, which takes one key, keeps
            // only the first, "3".
            var lookup = new LookupFilterValueViewModel(condition, new LookupFilterValue().Comparison(LookupFilterValue.LookupFilterComparison.IsInList).Value("3,7"));

            lookup.Comparison = LookupFilterValue.LookupFilterComparison.NotEquals;

            Assert.Equal("3", lookup.Value);
        }

        [Fact]
        public void ASingleKeyComparisonKeepsOnlyTheFirstPickedTag()
        {
            // This provider loads keys, so the stored "3,7" can match entries and become selected
            // tags.
            var condition = new DataFilterItemViewModel(new FilterViewModel(new LookupKeysProvider(), new Filter()));
            var lookup = new LookupFilterValueViewModel(condition, new LookupFilterValue().LookupList("Sizes").Comparison(LookupFilterValue.LookupFilterComparison.IsInList).Value("3,7"));
            // Both stored keys match loaded keys, so two tags are selected.
            Assert.Equal(2, lookup.SelectedValues.Count);

            // Equals takes one key, so only tag 3 stays selected, Value becomes "3" and the lookup
            // turns one-to-one.
            lookup.Comparison = LookupFilterValue.LookupFilterComparison.Equals;

            Assert.Equal("3", Assert.Single(lookup.SelectedValues).KeyValue);
            Assert.Equal("3", lookup.Value);
            Assert.True(lookup.IsOneToOne);
            // The dropped key 7 is visible in the search list again.
            Assert.True(lookup.LookupValues.Single(v => v.KeyValue == "7").IsSearchVisible);
        }
    }
}
