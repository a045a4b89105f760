/*
 * Exception type for markup calculation failures, constructed with or without a message.
 */
using System;

namespace alnevan.galnelio.cost.feature.markups
{
    public class CostMarkupCalculationException : Exception
    {
        public CostMarkupCalculationException() { }

        public CostMarkupCalculationException(string message) : base(message) { }
    }
}
