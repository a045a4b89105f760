/*
 * Fluent helper that finishes a sort on a fixed path. Ascending or Descending builds a Sort, hands
 * it to the supplied callback and returns the continuation object so the caller's chain resumes.
 * Each call adds another Sort.
 */
using System;

namespace alnevan.galnelio.hub.query.sort
{
    public class SortBuilder<T>
    {
        private T _continuation;
        private Action<Sort> _addSort;
        string _path;

        public SortBuilder(T continuation, Action<Sort> addSort, string path)
        {
            _continuation = continuation;
            _addSort = addSort;
            _path = path; 
        }

        public T Ascending()
        {
            var sort = new Sort(_path, SortDirection.Ascending);
            _addSort(sort);
            return _continuation;
        }

        public T Descending()
        {
            var sort = new Sort(_path, SortDirection.Descending);
            _addSort(sort);
            return _continuation;
        }
    }
}
