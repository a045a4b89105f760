/*
 * Holds one SourcePath string for a Select's Default; the copy constructor, called when a Select
 * is copied, copies that string.
 */
namespace alnevan.galnelio.data
{
    public class SelectDefault
    {

        private string _sourcePath;

        public string SourcePath
        {
            get { return _sourcePath; }
            set { _sourcePath = value; }
        }

        public SelectDefault() { }

        public SelectDefault(SelectDefault selectDefault)
        {
            SourcePath = selectDefault.SourcePath;
        }
    }
}
