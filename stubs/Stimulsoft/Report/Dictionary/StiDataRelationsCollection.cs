// Stand-in for Stimulsoft Reports.WPF (StiDataRelationsCollection): only the members this project calls.
using System.Collections.ObjectModel;
using System.Linq;

namespace Stimulsoft.Report.Dictionary
{
    public class StiDataRelationsCollection : Collection<StiDataRelation>
    {
        public bool Contains(string name)
        {
            return this.Any(r => r.Name == name);
        }
    }
}
