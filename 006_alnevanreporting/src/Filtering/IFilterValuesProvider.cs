/*
 * Declares the async call a filter value view model uses to refresh its values, with optional
 * entity ids and a completion callback.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.reporting.Filtering
{
    public interface IFilterValuesProvider
    {
        Task RefreshFilterValues(FilterValueViewModel filterValueViewModel, CancellationToken cancellationToken, long[] entityIds = null, Action onCompletion = null);
    }
}
