// Stand-in for Stimulsoft Reports.WPF (StiDataSource): only the members this project calls.
namespace Stimulsoft.Report.Dictionary
{
    public abstract class StiDataSource
    {
        protected StiDataSource(string nameInSource, string name, string alias)
        {
            NameInSource = nameInSource;
            Name = name;
            Alias = alias;
        }

        public string NameInSource { get; set; }

        public string Name { get; set; }

        public string Alias { get; set; }

        public StiDataColumnsCollection Columns { get; } = new StiDataColumnsCollection();
    }
}
