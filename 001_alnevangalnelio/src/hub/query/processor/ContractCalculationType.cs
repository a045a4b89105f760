/*
 * Kinds of contract document a calculation applies to.
 */
using System;

namespace alnevan.galnelio.hub.query.processor
{
    [Serializable]
    public enum ContractCalculationType
    {
        Contract,
        ChangeOrder,
        ChangeRequest
    }
}
