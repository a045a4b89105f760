using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using alnevan.galnelio.snapshot;

namespace alnevan.galnelio.path
{
    /// <summary>
    /// Maps long export paths to shortened ones. Every path must be registered before the first
    /// resolve, and later registrations throw.
    /// </summary>
    public class PathShortener : IPathShortener
    {
        /// <summary>
        /// Total length budget for a registered path. It is kept below the 260 character Windows
        /// limit so a local base folder still fits in front of it.
        /// </summary>
        private const int MaxPathLength = 220;
        /// <summary>
        /// Parts shorter than this are never shortened, so a path made only of short parts can stay
        /// over the limit.
        /// </summary>
        private const int MinPathPartLengthToShorten = 30;

        // Characters preserved from the beginning and the end of each shortened path part.
        private const int PreservedCharCountFromStart = 10;
        /// <summary>
        /// With 10 kept from the start and 15 from the end, a shortened part is 25 characters plus
        /// the "~n~" marker, for example 28 with marker 1.
        /// </summary>
        private const int PreservedCharCountFromEnd = 15;
        
        public static readonly char[] PathSeparators = new char[]
            {Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar, '/', '\\'};
        
        private readonly IPathBuilder _pathBuilder;
        private readonly IPathSanitizer _sanitizer;
        /// <summary>
        /// Keyed by the builder's sanitized target path, for files including the extension. It
        /// holds each part's final name, so paths that share a prefix reuse the same shortened
        /// folder names.
        /// </summary>
        private readonly Dictionary<string, CachedPart> _shortenedPathCache = new Dictionary<string, CachedPart>();
        private int _fileIndexer;
        private bool _registrationLocked;

        public PathShortener(IPathBuilder pathBuilder, IPathSanitizer sanitizer)
        {
            if (pathBuilder is null)
            {
                throw new ArgumentNullException("Path builder must be provided.");
            }
            if (sanitizer is null)
            {
                throw new ArgumentNullException("Path sanitizer must be provided.");
            }

            _pathBuilder = pathBuilder;
            _sanitizer = sanitizer;
        }

        public string RegisterPath(params string[] parts)
        {
            // This overload skips the registration lock, and the path it receives goes through the
            // builder again during caching.
            return registerPath(parts.Select(p => new PathPart(_sanitizer.Sanitize(p))).ToList());
        }

        public string RegisterPath(ISnapshotItem item, string fileName = null, string subDirectory = null)
        {
            if (_registrationLocked)
            {
                throw new InvalidOperationException("RegisterPath method cannot be called after a path was already resolved. Verify your call flow and make sure all registrations are done before the first ResolvePath call.");
            }
            
            if (item is null)
            {
                throw new ArgumentNullException("Snapshot item must be provided.");
            }

            var parts = generateFolderParts(item, subDirectory);

            return registerPath(parts, fileName);
        }

        public ShortenedPath ResolvePath(string originalPath, string localPath = null)
        {
            // From here on the cache is treated as final, because a later registration could
            // change names that were already handed out.
            _registrationLocked = true;

            // Build the shortened path and file name and thus the full path.
            var shortenedPath = new ShortenedPath { FullPath = ensurePathBase(localPath) };
            
            if (string.IsNullOrEmpty(originalPath))
            {
                // An empty original path resolves to the local base alone, with no file name.
                return shortenedPath; // use destination base path only
            }

            // Empty segments are dropped, so doubled or leading separators do not create parts.
            var parts = originalPath.Split(PathSeparators, StringSplitOptions.RemoveEmptyEntries);

            // Rooted at the directory separator so that the keys match those produced when the
            // paths were registered. A path built differently misses the cache and throws.
            string targetPath = Path.DirectorySeparatorChar.ToString();

            foreach (var part in parts)
            {
                // cache path needs target path. Need to reconstruct the target path incrementally.
                targetPath = Path.Combine(targetPath, part);

                if (!_shortenedPathCache.TryGetValue(targetPath, out CachedPart cachedPart))
                {
                    // Must be cached from an earlier RegisterPath call.
                    throw new InvalidOperationException($"Path must be registered before it can be resolved. Call RegisterPath first. Path: {targetPath}");
                }

                shortenedPath.FullPath = Path.Combine(shortenedPath.FullPath, cachedPart.Name);
                
                // If we are down to the file name part, save it as the file name.
                if (cachedPart.IsFile)
                {
                    // Only the part cached as a file sets the file name. For a folder-only path,
                    // FileName stays null.
                    shortenedPath.FileName = cachedPart.Name;
                    shortenedPath.IsFileNameShortened = cachedPart.IsShortened;
                }
            }

            return shortenedPath;
        }

        // Path registration is required before the path resolution can be called.
        private string registerPath(List<PathPart> parts, string fileName = null)
        {
            bool hasFileName = fileName is not null;
            string fileExt = string.Empty;
            
            if (hasFileName)
            {
                // The file is treated as one more part, without its extension, so it can be
                // shortened like a folder. The extension is added back when the path is cached.
                parts.Add(new PathPart(_sanitizer.Sanitize(Path.GetFileNameWithoutExtension(fileName))));
                fileExt = Path.GetExtension(fileName);
            }

            int folderPartCount = getFolderPartCount(parts, hasFileName);

            string targetPath = "";
            string folderPath = "";
            
            // Build the target path by sanitizing each name as they merge into the target path
            // while checking if the same path has already been sanitized.
            _pathBuilder.SetPath(targetPath);
            for (int folderIndex = 0; folderIndex < folderPartCount; folderIndex++)
            {
                _pathBuilder.AddNodes(parts[folderIndex].Original);
                targetPath = _pathBuilder.GetPath();

                // Use the previously cached sanitized name if the cache exists.
                if (_shortenedPathCache.TryGetValue(targetPath, out var cachedPart))
                {
                    // A folder that is already cached takes its earlier name, so folders shared
                    // between registrations keep one shortened name.
                    parts[folderIndex].Current = cachedPart.Name;
                }

                // Always build the folder path along with the target path. Folder path is needed to determine
                // the file name shortening.
                folderPath = Path.Combine(folderPath, parts[folderIndex].Current);
            }
            
            // Check the need for the path shortening and shorten it
            // to be registered in the cache.
            if (shouldBeShortened(folderPath, fileName))
            {
                // The decision uses the folder names reused from the cache, but shortening starts
                // again from each part's original.
                shortenParts(parts, fileExt);
            }
            
            // This runs even when nothing was shortened, so every prefix can be resolved later.
            cacheShortenedPaths(_pathBuilder, parts, hasFileName, fileExt);
            
            // The return value is the unshortened target path. It is the key to pass to
            // ResolvePath.
            return hasFileName ? Path.Combine(targetPath, _sanitizer.Sanitize(parts[parts.Count - 1].Original) + fileExt) : targetPath;
        }

        private static string ensurePathBase(string localPath)
        {
            return localPath ?? "";
        }

        private static int getFolderPartCount(List<PathPart> parts, bool hasFileName)
        {
            if (!hasFileName) // only folder will be passed to the extracted path
            {
                return parts.Count;
            }
            
            return parts.Count - 1;
        }

        // Windows OS limits each file path to 260 characters including the file name.
        private static bool shouldBeShortened(string folderPath, string fileName)
        {
            if (fileName is null)
            {
                // A path made only of folders may be exactly the maximum. A path with a file name
                // must be strictly below it.
                return folderPath.Length > MaxPathLength;
            }

            return folderPath.Length + fileName.Length >= MaxPathLength;
        }
        
        private List<PathPart> generateFolderParts(ISnapshotItem item, string subDirectory)
        {
            // Empty segments are kept here, so a doubled separator produces an empty part.
            var subDirs = subDirectory?.Split(PathSeparators).ToArray();
            var parts = new List<PathPart>();
                
            // The timestamp must come first, and caching rejects it if it was shortened.
            parts.Add(new PathPart(_sanitizer.Sanitize(item.Timestamp)));
            parts.AddRange(item.PartitionPath.Select(p => new PathPart(_sanitizer.Sanitize(p))));

            if (item.AppName is not null)
            {
                parts.Add(new PathPart(_sanitizer.Sanitize(item.AppName)));
            }
            
            if (item.AppListName is not null)
            {
                parts.Add(new PathPart(_sanitizer.Sanitize(item.AppListName)));
            }

            if (subDirs is not null)
            {
                parts.AddRange(subDirs.Select(d => new PathPart(_sanitizer.Sanitize(d))));
            }

            return parts;
        }
        
        private class PathPart
        {
            private string _current;

            public PathPart(string value)
            {
                Original = value;
            }

            public string Original { get; }

            public string Current
            {
                get => _current ?? Original;
                // Setting Current to the original value resets IsShortened to false.
                set
                {
                    _current = value;
                    IsShortened = value != Original;
                }
            }

            public bool IsShortened { get; private set; }
        }

        private void shortenParts(List<PathPart> parts, string fileExt)
        {
            // Iterating until all the parts are shortened enough.
            while (parts.Sum(p => p.Current.Length) + (fileExt?.Length ?? 0) + parts.Count > MaxPathLength)
            {
                // Find the biggest part to shorten in this pass that has not been shortened yet.
                // Ignore parts that are already been shortened.
                // Also ignore small parts that are less than the shorten threshold.
                // If all parts are not shortened, this pass should just leave parts alone.

                int maxPartLength = 0;
                PathPart toShorten = null;
                foreach (var part in parts.Where(p => !p.IsShortened && p.Original.Length >= MinPathPartLengthToShorten))
                {
                    // With >=, a later part wins a tie in length, so for equal lengths the deeper
                    // part is shortened first.
                    if (part.Original.Length >= maxPartLength)
                    {
                        maxPartLength = part.Original.Length;
                        toShorten = part;
                    }
                }

                // No more part to shorten (it means there is no single part above the minimum length).
                if (toShorten is null)
                {
                    // No eligible part is left, so the path stays over the budget rather than
                    // looping forever.
                    break;
                }

                // Truncate the picked part. The actual path-shortening magic happens here.
                toShorten.Current = shortenPartValue(toShorten);
            }
        }

        private void cacheShortenedPaths(IPathBuilder builder, List<PathPart> parts, bool hasFileName, string fileExt)
        {
            if (parts[0].IsShortened)
            {
                // A shortened first part means the timestamp was long enough to be chosen for
                // shortening, which must not happen.
                throw new ArgumentException("The first part is expected to be a time stamp. It can never be shortened.");
            }
            
            string targetPath = "";

            // Reconstruct the target path with the new shortened path parts.
            for (int folderPartIndex = 0; folderPartIndex < parts.Count; folderPartIndex++)
            {
                builder.SetPath(targetPath);
                // Part keys are built from the sanitized originals, never from shortened names, so
                // lookups on the original path find them.
                builder.AddNodes(_sanitizer.Sanitize(parts[folderPartIndex].Original));
                targetPath = builder.GetPath();
                string cachedName = parts[folderPartIndex].Current;
                bool isShortened = parts[folderPartIndex].IsShortened;
                bool isFile = false;

                if (hasFileName && folderPartIndex == parts.Count - 1) // only for the last part with file
                {
                    cachedName = cachedName + fileExt;
                    // The file key includes its extension, so a file and a folder with the same
                    // base name get separate entries.
                    targetPath = targetPath + fileExt;
                    isFile = true;
                }

                // Overwrites any existing entry, so a later registration replaces earlier names
                // for the same prefix.
                _shortenedPathCache[targetPath] = new CachedPart
                {
                    Name = cachedName,
                    IsShortened = isShortened,
                    IsFile = isFile
                };
            }
        }

        // Keeps the beginning and the end of the part, joined by a unique numbered marker.
        private string shortenPartValue(PathPart part)
        {
            if (part.IsShortened)
            {
                // Shortening twice would cut the marker and lose the original text.
                throw new InvalidOperationException("Part cannot be shorten more than once.");
            }
            
            return 
                part.Original.Substring(0, PreservedCharCountFromStart) // the first part of the string
                + $"~{++_fileIndexer}~" // unique marker to prevent collision with same names like CentralModels and CentralModels.txt
                + part.Original.Substring(part.Original.Length - PreservedCharCountFromEnd, PreservedCharCountFromEnd); // the last part of the string
        }
        
        private class CachedPart
        {
            public string Name { get; set; }
            public bool IsShortened { get; set; }
            public bool IsFile { get; set; }
        }
        
    }
}
