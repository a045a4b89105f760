/*
 * Path helpers. They convert between absolute and relative paths, locate the kBuilder assembly
 * folder and executable, name temporary files, and build per-user config folders in roaming or
 * local application data.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace alnevan.resourcebuilder.kBuilder.Helpers
{
    public static class PathHelper
    {
        public static string GetRelativePath(string sourcePath, string targetPath)
        {
            if (string.IsNullOrEmpty(targetPath))
                return string.Empty;

            var target = new Uri(targetPath);
            // The trailing separator makes the source count as a directory; without it
            // MakeRelativeUri would work from its parent. For example, C:\a\b with target
            // C:\a\b\c\d.txt gives c\d.txt.
            if (!sourcePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                sourcePath += Path.DirectorySeparatorChar;
            var source = new Uri(sourcePath);
            // Uri escapes characters such as spaces, so the result is unescaped, and its forward
            // slashes become the platform separator.
            return Uri.UnescapeDataString(source.MakeRelativeUri(target).ToString().Replace('/', Path.DirectorySeparatorChar));
        }

        public static string GetFullPath(string sourcePath, string relativePath)
        {
            // A leading separator is stripped because Path.Combine would otherwise treat the path
            // as rooted and drop sourcePath.
            if (relativePath.FirstOrDefault() == Path.DirectorySeparatorChar)
                relativePath = relativePath.Substring(1);

            // GetFullPath also resolves ".." segments, so a\b with ..\c gives a full path ending
            // in a\c.
            return Path.GetFullPath(Path.Combine(sourcePath, relativePath));
        }

        public static bool IsRelativePath(string path)
        {
            return !Path.IsPathRooted(path);
        }

        public static string GetkBuilderPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public static string GetkBuilderExecutable()
        {
            // A fixed location under local application data, independent of where the running
            // assembly lives.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"kBuilder\kBuilder.exe");
        }

        public static string GetTempFileName(string extension)
        {
            // Only a name is built; no file is created on disk.
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + extension;
        }


        public static string LocalConfigPath
        {
            get { return GetConfigPath(Environment.SpecialFolder.LocalApplicationData); }
        }

        public static string ConfigPath
        {
            get { return GetConfigPath(Environment.SpecialFolder.ApplicationData); }
        }

        private static string GetConfigPath(Environment.SpecialFolder specialFolder)
        {
            var companyName = "alnevan";
            // Gives the chosen special folder plus a company subfolder and a kBuilder subfolder.
            return Path.Combine(Environment.GetFolderPath(specialFolder), companyName + @"\" + "kBuilder");
        }
    }
}
