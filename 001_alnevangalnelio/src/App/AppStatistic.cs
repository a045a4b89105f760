/*
 * Holds a list of statistic attributes. The constructor starts the list empty, but the setter can
 * replace it with any list, including null.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.app
{
    public class AppStatistic
    {
        private List<AppStatisticAttribute> _attributes;

        public AppStatistic()
        {
            this.Attributes = new List<AppStatisticAttribute>();
        }

        public List<AppStatisticAttribute> Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }
    }
}
