/*
 * Builds a path string in a StringBuilder. SetPath seeds it with a base path stripped of trailing
 * separators, AddNodes appends each node after one separator, and GetPath returns the accumulated
 * text. SetPath must run first, because the builder field stays null until it does.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.path
{
    /// <summary>
    /// A utility class that aids the process of building Windows OS path strings
    /// </summary>
    public abstract class PathBuilder : IPathBuilder
    {
        /// <summary>
        /// Stays null until SetPath runs. AddNodes and ToPath dereference it, so calling either one
        /// before SetPath throws NullReferenceException.
        /// </summary>
        private StringBuilder _pathBuilder;
        private char _separator;
        private char _altSeparator;

        #region Constructor
        protected PathBuilder()
        {
            this._separator = Path.DirectorySeparatorChar;
            this._altSeparator = Path.AltDirectorySeparatorChar;
        }
        #endregion Constructor

        #region Public Methods
        public void AddNodes(params string[] nodes)
        {
            if (nodes == null) return;

            // OfType drops null entries. An empty string still appends a separator, so on Windows
            // base "root" plus AddNodes("a", "") gives "root\a\".
            foreach (string node in nodes.OfType<string>())
            {
                _pathBuilder.Append(_separator);
                _pathBuilder.Append(node);
            }
        }
        public void SetPath(string path)
        {
            // Trimming both separator kinds makes "dir\" and "dir/" both become "dir", so the next
            // node gets exactly one separator. A null path throws here.
            this._pathBuilder = new StringBuilder(path.TrimEnd(_separator, _altSeparator));
        }
        public string GetPath()
        {
            return ToPath();
        }
        #endregion Public Methods

        #region Protected Methods
        protected string ToPath()
        {
            return _pathBuilder.ToString();
        }
        #endregion Protected Methods

    }
}
