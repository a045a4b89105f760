/*
 * A named group of entities; the constructor starts with an empty, non-null list.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.kpi.domain.apps.activities
{
    public class runSet
    {
        public string name { get; set; }

        public List<runEntity> entities { get; set; }

        public runSet()
        {
            this.entities = new List<runEntity>();
        }
    }
}
