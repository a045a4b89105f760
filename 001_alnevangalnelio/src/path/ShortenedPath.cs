namespace alnevan.galnelio.path
{
    // FileName and FullPath need to be shortened so the original path cannot directly
    // be used to determine the downloaded file path. 
    public class ShortenedPath
    {
        public string FileName { get; set; }
        public string FullPath { get; set; }
        public bool IsFileNameShortened { get; set; }
    }
}
