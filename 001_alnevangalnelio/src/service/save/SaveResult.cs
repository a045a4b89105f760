/*
 * Result of a save; EntitySet is always a fresh empty set, even when built from another Result,
 * and Entries stays null until assigned.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.directive;
using System.Collections.Generic;

namespace alnevan.galnelio.service.save
{
    public class SaveResult : Result
    {
        public EntitySet EntitySet { get; protected set; }
        public IEnumerable<Entry> Entries { get; set; }

        public SaveResult()
        {
            initialize();
        }

        public SaveResult(Result result) : base(result)
        {
            initialize();
        }

        private void initialize()
        {
            EntitySet = new EntitySet();
        }
    }
}
