/*
 * Splits path expressions into an ordered list of named and indexed segments and caches the result
 * per path string. ResolveParts is the entry point: under a static lock it either returns a cached
 * list or runs the character scanner parseResolvements and stores its output. ResolveNamedParts
 * filters that list down to named segments. Each segment carries its type, its text and whether it
 * came from parentheses.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.resolve
{
    public class Resolvement
    {
        /// <summary>
        /// Counts only cache hits. It is static and bumped under the cache lock, so it is shared by
        /// all callers.
        /// </summary>
        private static int _cacheHit = 0; // Measure the performance of the cache versus the parser

        public ResolvementType Type { get; protected set; }

        public string Path { get; protected set; }

        /// <summary>
        /// True only for segments closed by ')', that is criteria such as (Type=A) rather than [2].
        /// </summary>
        public bool IndexedByCriteria { get; protected set; }

        public Resolvement(ResolvementType type, string path)
        {
            Type = type;
            Path = path;
            IndexedByCriteria = false;
        }

        public override string ToString()
        {
            return string.Format("Type: {0}, Name: {1}", Type, Path);
        }

        /// <summary>
        /// Keyed by the raw path string. Entries are never removed, so every distinct path stays
        /// for the life of the process. ResolveParts reads and writes it under a lock.
        /// </summary>
        public static Dictionary<string, List<Resolvement>> _resolvementCache = new Dictionary<string, List<Resolvement>>();

        /// <summary>
        /// Dictionary does not support concurrent writers, so this lock serializes every read and
        /// write of the cache and the hit counter.
        /// </summary>
        private static readonly object _cacheLock = new object();

        /// <summary>
        /// A null path throws from TryGetValue. The cached List itself is returned, so callers must
        /// treat it as read-only or later callers will see their changes.
        /// </summary>
        public static List<Resolvement> ResolveParts(string path)
        {
            List<Resolvement> result;
            lock (_cacheLock)
            {
                if (_resolvementCache.TryGetValue(path, out result))
                {
                    ++_cacheHit;
                    return result;
                }
                // ToList runs the lazy iterator to the end inside the lock, so each path is parsed
                // once and the stored list is complete.
                result = parseResolvements(path).ToList();
                _resolvementCache[path] = result;
            }
            return result;
        }

        public static List<Resolvement> ResolveNamedParts(string path)
        {
            // Builds a new list on each call; for example, "a[0].b" gives Named a and Named b.
            return (ResolveParts(path).Where(resolvement => resolvement.Type == ResolvementType.Named)).ToList();
        }

        /// <summary>
        /// Example: "Orders[2].Lines(Type=A).Name" yields Named Orders, Indexed 2, Named Lines,
        /// Indexed Type=A with IndexedByCriteria set, and then Named Name.
        /// </summary>
        private static IEnumerable<Resolvement> parseResolvements(string path)
        {
            // String Pattern can't always have implicit dollar sign $.entity="PackingList/{ID}"
            if (path.StartsWith("{") && path.EndsWith("}"))
            {
                // For example, "{a.b}" becomes "a.b", and "{}" becomes empty and yields nothing.
                path = path.Substring(1, path.Length - 2);
            }
            var type = ResolvementType.Named;
            var currentName = string.Empty;
            for (var currentCharacterIndex = 0; currentCharacterIndex < path.Length; currentCharacterIndex++)
            {
                var currentCharacter = path[currentCharacterIndex];
                switch (currentCharacter)
                {
                    case '[':
                        // A name is emitted only when it is non-empty, so a leading '[' or a '['
                        // right after ']' adds no empty segment.
                        if (type == ResolvementType.Named && currentName.Length > 0)
                        {
                            yield return new Resolvement(ResolvementType.Named, currentName);
                        }
                        type = ResolvementType.Indexed;
                        currentName = string.Empty;
                        break;
                    case ']':
                        if (type == ResolvementType.Indexed && currentName.Length > 0)
                        {
                            yield return new Resolvement(ResolvementType.Indexed, currentName);
                        }
                        type = ResolvementType.Named;
                        currentName = string.Empty;
                        break;
                    // Dots split named segments but are kept as text inside brackets, so "[a.b]"
                    // is one indexed segment "a.b". A dot right after ']' or ')' finds an empty
                    // name and adds nothing.
                    case '.':
                        if (type == ResolvementType.Named && currentName.Length > 0)
                        {
                            yield return new Resolvement(ResolvementType.Named, currentName);
                            type = ResolvementType.Named;
                            currentName = string.Empty;
                        }
                        else if (type == ResolvementType.Indexed)
                        {
                            currentName = currentName + currentCharacter;
                        }
                        break;
                    case '(':
                        if (type == ResolvementType.Named && currentName.Length > 0)
                        {
                            yield return new Resolvement(ResolvementType.Named, currentName);
                        }
                        type = ResolvementType.Indexed;
                        currentName = string.Empty;
                        break;
                    case ')':
                        if (type == ResolvementType.Indexed && currentName.Length > 0)
                        {
                            yield return new Resolvement(ResolvementType.Indexed, currentName) { IndexedByCriteria = true };
                        }
                        type = ResolvementType.Named;
                        currentName = string.Empty;
                        break;
                    default:
                        currentName = currentName + currentCharacter;
                        break;
                }
            }
            // Text left at the end takes the current type, so an unclosed "a(x" ends with Indexed
            // x whose IndexedByCriteria stays false.
            if (currentName.Length > 0)
            {
                yield return new Resolvement(type, currentName);
            }
        }
    }
}
