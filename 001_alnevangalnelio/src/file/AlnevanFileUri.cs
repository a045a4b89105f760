/*
 * Pairs a download URI with a flag for whether it refers to the current version; neither value is
 * checked.
 */
namespace alnevan.galnelio.file
{
	public class AlnevanFileUri
    {
		private string _downloadUri;

        private bool _isCurrentVersion;
        public string DownloadUri
		{
			get { return _downloadUri; }
			set { _downloadUri = value; }
		}
        public bool IsCurrentVersion
        {
            get { return _isCurrentVersion; }
            set { _isCurrentVersion = value; }
        }
    }
}
