using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.report
{
    /// <summary>
    /// Describes which partitions a report covers. Any list may be null or empty, and either one is
    /// treated as not specified when the report runs.
    /// </summary>
    [Serializable]
    public class ReportPartitionSelection
    {
        private IEnumerable<long> _selectedPartitions;
        private IEnumerable<long> _includePartitionIds;
        private IEnumerable<long> _includeChildPartitionIds;
        private IEnumerable<long> _excludePartitionIds;
        private IEnumerable<long> _excludeChildPartitionIds;
        private IEnumerable<long> _indeterminateChildPartitionIds;

        public ReportPartitionSelection()
        {
        }

        /// <summary>
        /// A list of ids selected.  This list will be used to determine what parition the results
        /// refer to.
        /// </summary>
        public IEnumerable<long> SelectedPartitions
        {
            get { return _selectedPartitions; }
            set { _selectedPartitions = value; }
        }
        /// <summary>
        /// A list of ids that should be included in the parition selection.
        /// </summary>
        public IEnumerable<long> IncludePartitions
        {
            get { return _includePartitionIds; }
            set { _includePartitionIds = value; }
        }
        /// <summary>
        /// A list of ids that should be included in the parition selection.
        /// </summary>
        public IEnumerable<long> IncludeChildPartitions
        {
            get { return _includeChildPartitionIds; }
            set { _includeChildPartitionIds = value; }
        }
        /// <summary>
        /// A list of ids that should be excluded from the partition selection.
        /// </summary>
        public IEnumerable<long> ExcludePartitions
        {
            get { return _excludePartitionIds; }
            set { _excludePartitionIds = value; }
        }
        /// <summary>
        /// A list of ids that should be excluded from the partition selection.
        /// </summary>
        public IEnumerable<long> ExcludeChildPartitions
        {
            get { return _excludeChildPartitionIds; }
            set { _excludeChildPartitionIds = value; }
        }

        /// <summary>
        /// Kept with the selection but never sent by the report controller's run path.
        /// </summary>
        public IEnumerable<long> IndeterminateChildPartitions
        {
            get { return _indeterminateChildPartitionIds; }
            set { _indeterminateChildPartitionIds = value; }
        }

    }
}
