using System;
using System.Text.RegularExpressions;

namespace alnevan.galnelio.path
{
    /// <summary>
    /// A utility class that allows for the sanitizing of any path, which ensures a path is legal on the operating system, to prevent path formatting errors or corruption.
    /// </summary>
    public class PathSanitizer : IPathSanitizer
    {
        #region Constructor
        public PathSanitizer()
        {

        }
        #endregion Constructor

        /// <summary>
        /// Matches any single one of &lt; &gt; : " / \ | ? *. Separators and the drive colon are
        /// included, so apply this to single names, not whole paths.
        /// </summary>
        static readonly Regex _regex = new Regex("[<>:\"/\\\\|\\?*]{1}", RegexOptions.Compiled);

        /// <summary>
        /// Sanitizes a path by removing all the invalid Windows path characters, and replacing them with a '^'
        /// </summary>
        /// <param name="value"></param>
        public string Sanitize(string value)
        {
            // Each match becomes one '^': "C:\a?b" gives "C^^a^b". A null value throws.
            return _regex.Replace(value, "^");
        }
    }
}
