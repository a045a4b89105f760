/*
 * Opens application definitions and files in an external compare or merge tool, and runs bundled
 * diff and diff3 programs. GetToolPath turns the chosen tool setting into an executable path, an
 * empty string for the built-in compare view, or null after showing an error. StartMerge then
 * picks the launch routine by the executable's file name, and every external program is run
 * through StartProcessAndWaitForExit, whose task yields the exit code. Revision comparisons fetch
 * definitions from the application repository, write them to temp files and delete those files
 * when the tool's task ends.
 */
using AppRepository.Client.Model;
using Caliburn.Micro;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Settings;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;

namespace alnevan.resourcebuilder.kBuilder.Services
{
    [Export(typeof(MergeService))]
    public sealed class MergeService
    {
        /// <summary>
        /// Win32 call used by EnsureShortPathName to get the short form of a path.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int GetShortPathName(string pathName, StringBuilder shortName, int cbShortName);

        [Import]
        private Shell.ShellViewModel Shell { get; set; }

        /// <summary>
        /// Shows one repository revision in the compare tool: the fetched definition is written to
        /// both files, so both sides show the same content under the same title.
        /// </summary>
        public async Task LaunchView(AppRevision revision)
        {
            string winMergePath = GetToolPath(Settings.Settings.CompareTool, false);
            if (winMergePath == null)
                return;

            string sourceFile = PathHelper.GetTempFileName(".xml");
            string targetFile = getTempFileName(revision);

            string sourceAppDef = null;
            // sourceAppDef stays null when no definition comes back, and then nothing is written
            // or launched.
            Shell.ShowProgress("Application Repository", "Fetching Selected Revisions...", async () =>
            {
                ApplicationService AppRepositoryApplicationService = IoC.Get<ApplicationService>();
                var appDef = await AppRepositoryApplicationService.GetAppDefinitionAsync(revision.AppName, revision.DevGroupName, revision.Revision);
                sourceAppDef = appDef?.Content;

            }, 2000);

            if ((sourceAppDef == null))
                return;

            using (var sourceSW = new StreamWriter(sourceFile, false, Encoding.UTF8))
            {
                await sourceSW.WriteAsync(sourceAppDef);
            }

            using (var sourceSW = new StreamWriter(targetFile, false, Encoding.UTF8))
            {
                await sourceSW.WriteAsync(sourceAppDef);
            }

            // Passing a tool path of String.Empty makes StartMerge use the built-in compare view
            // instead of a process.
            var task = StartMerge(winMergePath, null, sourceFile, $"{revision.AppName}-{revision.Revision}", targetFile, $"{revision.AppName}-{revision.Revision}", null);

            // Deletes both temp files after the tool's task ends, ignoring failures, and passes
            // the result on; t.Result rethrows, wrapped, if the launch faulted.
            task = task.ContinueWith(t =>
            {
                try
                {
                    File.Delete(sourceFile);
                }
                catch
                {
                }

                try
                {
                    File.Delete(targetFile);
                }
                catch
                {
                }

                return t.Result;
            });

            // In non-modal mode the method returns while the tool is still open, and the cleanup
            // runs later.
            if (!Settings.Settings.LaunchCompareNonModally)
                await task;
        }

        /// <summary>
        /// The name depends only on dev group, app name and revision, for example group "G", app
        /// "Orders", revision 7 gives "%TEMP%\G_Orders_7.xml", so a later fetch of the same
        /// revision overwrites the file.
        /// </summary>
        private string getTempFileName(AppRevision sourceRevision)
        {
            return Path.Combine(Path.GetTempPath(), $"{sourceRevision.DevGroupName}_{sourceRevision.AppName}_{sourceRevision.Revision}.xml");
        }

        /// <summary>
        /// Fetches both revisions in one progress operation and compares them; if either definition
        /// is missing, nothing is launched.
        /// </summary>
        public async Task LaunchCompare(AppRevision sourceRevision, AppRevision targetRevision)
        {

            string toolPath = GetToolPath(Settings.Settings.CompareTool, false);
            if (toolPath == null)
                return;

            string sourceFile = getTempFileName(sourceRevision);
            string targetFile = getTempFileName(targetRevision);

            string sourceAppDef = null;
            string targetAppDef = null;
            Shell.ShowProgress("Application Repository", "Fetching Selected Revisions...", async () =>
            {
                ApplicationService AppRepositoryApplicationService = IoC.Get<ApplicationService>();
                var appDef = await AppRepositoryApplicationService.GetAppDefinitionAsync(sourceRevision.AppName, sourceRevision.DevGroupName, sourceRevision.Revision);
                sourceAppDef = appDef?.Content;

                appDef = await AppRepositoryApplicationService.GetAppDefinitionAsync(targetRevision.AppName, targetRevision.DevGroupName, targetRevision.Revision);
                targetAppDef = appDef?.Content;

            }, 2000);

            if ((sourceAppDef == null) || (targetAppDef == null))
                return;

            using (var sourceSW = new StreamWriter(sourceFile, false, Encoding.UTF8))
            {
                await sourceSW.WriteAsync(sourceAppDef);
            }

            using (var targetSW = new StreamWriter(targetFile, false, Encoding.UTF8))
            {
                await targetSW.WriteAsync(targetAppDef);
            }

            // Titles take the form "AppName-Revision", for example "Orders-7".
            var task = StartMerge(toolPath, null, sourceFile, $"{sourceRevision.AppName}-{sourceRevision.Revision}", targetFile, $"{targetRevision.AppName}-{targetRevision.Revision}", null);

            task = task.ContinueWith(t =>
            {
                try
                {
                    File.Delete(sourceFile);
                }
                catch
                {
                }

                try
                {
                    File.Delete(targetFile);
                }
                catch
                {

                }

                return t.Result;
            });

            if (!Settings.Settings.LaunchCompareNonModally)
                await task;
        }

        /// <summary>
        /// Compares two existing files; yields false at once when no tool is available.
        /// </summary>
        public Task<bool> LaunchCompare(string sourceAFile, string sourceATitle, string sourceBFile, string sourceBTitle, bool deleteSource = true)
        {

            string toolPath = GetToolPath(Settings.Settings.CompareTool, false);
            if (toolPath == null)
                return Task.FromResult(false);

            Task<bool> task = StartMerge(toolPath, null, sourceAFile, sourceATitle, sourceBFile, sourceBTitle, null);

            // Only sourceAFile is deleted after the tool ends; sourceBFile is left to the caller.
            if (deleteSource)
            {
                task = task.ContinueWith(t =>
                {
                    try
                    {
                        File.Delete(sourceAFile);
                    }
                    catch
                    {
                    }
                    return t.Result;
                });
            }
            return task;

        }

        /// <summary>
        /// Three-way merge with the merge tool setting. Because merge is true, an empty setting is
        /// resolved to a real tool and never to the built-in view.
        /// </summary>
        public async Task<bool> LaunchMerge(string baseFile, string sourceAFile, string sourceATitle, string sourceBFile, string sourceBTitle, string targetFile)
        {

            string mergePath = GetToolPath(Settings.Settings.MergeTool, true);
            if (mergePath == null)
                return false;

            return await StartMerge(mergePath, baseFile, sourceAFile, sourceATitle, sourceBFile, sourceBTitle, targetFile, true);
        }

        /// <summary>
        /// Dispatches on the executable's name; the match is case-sensitive and works with the
        /// names GetToolPath builds, and any other path, such as WinMerge's registry entry, falls
        /// through to WinMerge.
        /// </summary>
        private async Task<bool> StartMerge(string winMergePath, string baseFile, string sourceAFile, string sourceATitle, string sourceBFile, string sourceBTitle, string targetFile, bool merge = false)
        {
            // An empty path only occurs for compares, and means the built-in compare view.
            if (!merge && String.IsNullOrEmpty(winMergePath))
                return await StartLocalMerge(baseFile, sourceAFile, sourceATitle, sourceBFile, sourceBTitle, targetFile, merge);

            // Titles are put inside double-quoted arguments, so any double quote in them becomes a
            // single quote, keeping the command line split as intended.
            sourceATitle = SanitizeTitle(sourceATitle);
            sourceBTitle = SanitizeTitle(sourceBTitle);

            if (winMergePath.EndsWith(@"vsDiffMerge.exe"))
                return await StartVSMerge(winMergePath, baseFile, sourceAFile, sourceATitle, sourceBFile, sourceBTitle, targetFile, merge);

            if (winMergePath.EndsWith(@"kdiff3.exe"))
                return await StartKDiff3Merge(winMergePath, baseFile, sourceAFile, sourceATitle, sourceBFile, sourceBTitle, targetFile, merge);

            if (winMergePath.EndsWith(@"wincmp3.exe"))
                return await StartCompareIt(winMergePath, baseFile, sourceAFile, sourceATitle, sourceBFile, sourceBTitle, targetFile, merge);

            return await StartWinMerge(winMergePath, baseFile, sourceAFile, sourceATitle, sourceBFile, sourceBTitle, targetFile, merge);
        }

        private static string SanitizeTitle(string title)
        {
            return title?.Replace("\"", "'");
        }

        /// <summary>
        /// Shows the compare in a document inside the shell and yields whatever the view model's
        /// CompletedTask yields.
        /// </summary>
        private async Task<bool> StartLocalMerge(string baseFile, string sourceAFile, string sourceATitle, string sourceBFile, string sourceBTitle, string targetFile, bool merge)
        {
            var compareVM = new Shell.ApplicationRepository.CompareViewModel(sourceAFile, sourceBFile);
            compareVM.SourceName = sourceATitle;
            compareVM.TargetName = sourceBTitle;
            await compareVM.Initialize();
            Shell.ActivateItem(compareVM);
            return await compareVM.CompletedTask;
        }

        /// <summary>
        /// Runs vsDiffMerge hidden and reports success when it exits with code 0.
        /// </summary>
        private async Task<bool> StartVSMerge(string winMergePath, string baseFile, string sourceAFile, string sourceATitle, string sourceBFile, string sourceBTitle, string targetFile, bool merge = false)
        {
            string formatted = String.Empty;
            int exitCode;

            if (merge)
            {
                // Merge argument order is source A, source B, base, target, then the two titles;
                // formatted is empty here, leaving only a leading space.
                exitCode = await StartProcessAndWaitForExit(winMergePath, $"{formatted} /m \"{sourceAFile}\" \"{sourceBFile}\" \"{baseFile}\" \"{targetFile}\" \"{sourceATitle}\" \"{sourceBTitle}\"",
                    true);
            }
            else
            {
                // Compare mode passes "/t" before the two files and their titles.
                formatted = $"/t";
                exitCode = await StartProcessAndWaitForExit(winMergePath, $"{formatted} \"{sourceAFile}\" \"{sourceBFile}\" \"{sourceATitle}\" \"{sourceBTitle}\"",
                    true);
            }


            if (exitCode == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Runs KDiff3 in a normal window; success is exit code 0.
        /// </summary>
        private async Task<bool> StartKDiff3Merge(string winMergePath, string baseFile, string sourceAFile, string sourceATitle, string sourceBFile, string sourceBTitle, string targetFile, bool merge = false)
        {
            string formatted = String.Empty;
            int exitCode;

            if (merge)
            {
                // Merge takes base, A and B, writes the result to targetFile with -o, and labels
                // the three panes "Base" and the two titles.
                exitCode = await StartProcessAndWaitForExit(winMergePath, $"{formatted} -m \"{baseFile}\" \"{sourceAFile}\" \"{sourceBFile}\" -o \"{targetFile}\"" +
                    $" --L1 Base --L2 \"{sourceATitle}\" --L3 \"{sourceBTitle}\"");
            }
            else
            {
                exitCode = await StartProcessAndWaitForExit(winMergePath, $"{formatted} \"{sourceAFile}\" \"{sourceBFile}\"" +
                    $" --L1 \"{sourceATitle}\" --L2 \"{sourceBTitle}\"");
            }


            if (exitCode == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Compare It! is used only for two-way compares; a merge request throws, which is what
        /// happens when the merge tool setting is "Compare It!".
        /// </summary>
        private async Task<bool> StartCompareIt(string winMergePath, string baseFile, string sourceAFile, string sourceATitle, string sourceBFile, string sourceBTitle, string targetFile, bool merge = false)
        {
            if (merge)
                throw new Exception("Compare It! does not support merging");

            string formatted = String.Empty;
            int exitCode;

            exitCode = await StartProcessAndWaitForExit(winMergePath, $"{formatted} \"{sourceAFile}\" /=\"{sourceATitle}\" \"{sourceBFile}\" /=\"{sourceBTitle}\"");

            if (exitCode == 0)
                return true;

            return false;
        }

        /// <summary>
        /// Launches WinMerge and judges success by whether the target file was written, not by the
        /// exit code.
        /// </summary>
        private async Task<bool> StartWinMerge(string winMergePath, string baseFile, string sourceAFile, string sourceATitle, string sourceBFile, string sourceBTitle, string targetFile, bool merge = false)
        {
            // These per-user WinMerge settings are written before every launch.
            using (var winMergeSettings = Registry.CurrentUser.CreateSubKey(@"Software\Thingamahoochie\WinMerge\Settings"))
            {
                winMergeSettings.SetValue("ScrollToFirst", 1, RegistryValueKind.DWord);
                winMergeSettings.SetValue("ActiveFrameMax", 1, RegistryValueKind.DWord);
                winMergeSettings.SetValue("SingleInstance", 0, RegistryValueKind.DWord);
                winMergeSettings.SetValue("ViewLineNumbers", 1, RegistryValueKind.DWord);
                winMergeSettings.SetValue("DisableSplash", 1, RegistryValueKind.DWord);
                winMergeSettings.SetValue("MovedBlocks", 1, RegistryValueKind.DWord);
            }

            string formatted = "/u /x /maximize";

            if (!merge)
            {
                // In compare mode /wl and /wr open both sides read-only.
                formatted += " /wl /wr";
            }

            // Remembers the target's write time so a save during the session can be detected
            // afterwards.
            DateTime lastWriteTime = DateTime.Now;
            if (targetFile != null)
            {
                lastWriteTime = File.GetLastWriteTime(targetFile);

            }
            await StartProcessAndWaitForExit(winMergePath, $"{formatted} /dl \"{sourceATitle}\" /dr \"{sourceBTitle}\"" +
                $" \"{sourceAFile}\" \"{sourceBFile}\" /o \"{targetFile}\"");

            // True only when a target exists and its write time changed. For compares targetFile
            // is null, so the result is always false. A target that did not exist before had a
            // placeholder time from File.GetLastWriteTime, so creating it also counts as a change.
            if ((targetFile != null) && (File.Exists(targetFile)) && (lastWriteTime != File.GetLastWriteTime(targetFile)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs the bundled diff.exe on the two files and returns its standard output as text; the
        /// exit code is ignored.
        /// </summary>
        public async Task<string> DiffCompare(string oldFile, string myFile)
        {
            string diffExe = Path.Combine(PathHelper.GetkBuilderPath(), @"Diff\bin\diff.exe");

            // Both paths are turned into short form before being quoted into the command line; a
            // file that does not exist ends up as an empty path.
            EnsureShortPathName(ref myFile);
            EnsureShortPathName(ref oldFile);

            string formatted = $"--speed-large-files \"{oldFile}\" \"{myFile}\"";

            MemoryStream outputStream = new MemoryStream();
            await StartProcessAndWaitForExit(diffExe, formatted, true, outputStream);
            // The process copied its output into the stream, so the position must be rewound
            // before reading.
            outputStream.Seek(0, SeekOrigin.Begin);
            using (StreamReader sr = new StreamReader(outputStream))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// Runs the bundled diff3.exe in merge mode on my, old and your files, writes its standard
        /// output to outputFile and reports success on exit code 0.
        /// </summary>
        public async Task<bool> DiffMerge(string myFile, string oldFile, string yourFile, string outputFile, bool unmergedChanges = false)
        {
            string diffExe = Path.Combine(PathHelper.GetkBuilderPath(), @"Diff\bin\diff3.exe");

            EnsureShortPathName(ref myFile);
            EnsureShortPathName(ref oldFile);
            EnsureShortPathName(ref yourFile);


            // outputFile is not shortened, because it is opened here by .NET and never passed on
            // the command line.
            string formatted = $"-m \"{myFile}\" \"{oldFile}\" \"{yourFile}\"";

            if (unmergedChanges)
            {
                // With unmergedChanges, -e is placed in front of the other arguments.
                formatted = $"-e " + formatted;
            }
            // The output file is created or truncated, so no bytes of an older file remain after
            // the new output.
            using (FileStream output = File.Create(outputFile))
            {
                return (await StartProcessAndWaitForExit(diffExe, formatted, true, output) == 0);
            }
        }

        /// <summary>
        /// Starts a program and returns a task for its exit code; a failure to start, such as a
        /// missing executable, faults the task instead of throwing here.
        /// </summary>
        private Task<int> StartProcessAndWaitForExit(string path, string args, bool hidden = false, Stream outputStream = null)
        {
            // UseShellExecute must be false for output redirection to work; standard error is not
            // redirected.
            var process = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = path,
                    Arguments = args,
                    WindowStyle = hidden ? ProcessWindowStyle.Hidden : ProcessWindowStyle.Normal,
                    CreateNoWindow = hidden,
                    RedirectStandardOutput = outputStream != null,
                    UseShellExecute = false
                }
            };

            var tcs = new TaskCompletionSource<int>();
            // The blocking start, copy and wait run on a worker task, and the result reaches the
            // caller through the TaskCompletionSource.
            var task = Task.Factory.StartNew(() =>
            {
                try
                {
                    process.Start();
                    if (outputStream != null)
                    {
                        // All output is read before WaitForExit, so the child cannot block on a
                        // full pipe while this code waits for it to exit.
                        process.StandardOutput.BaseStream.CopyTo(outputStream);
                    }
                    process.WaitForExit();
                    int exitCode = process.ExitCode;
                    tcs.SetResult(exitCode);
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
                finally
                {
                    // The process is disposed on every path, after the exit code has been read.
                    process.Dispose();
                }
            });
            return tcs.Task;
        }

        /// <summary>
        /// Returns String.Empty for a compare with no tool chosen, null after showing an error, or
        /// else the path of an existing executable. With an empty setting (merge mode) it tries
        /// Visual Studio, Compare It!, KDiff3, then WinMerge, and the first one found wins. A named
        /// tool only runs its own branch and fails with its own message when missing. For example
        /// "KDiff3" skips the first two branches and reads its registry key.
        /// </summary>
        private string GetToolPath(string tool, bool merge)
        {
            string result = null;
            if (!merge && tool == String.Empty)
                return String.Empty;

            // Visual Studio versions are tried from newest to oldest; only 2022 is looked for
            // under the 64-bit Program Files folder.
            if (tool == String.Empty || tool == "Visual Studio")
            {
                string vsDiffMerge = "vsDiffMerge.exe";
                string programFilesX86 = Environment.Is64BitOperatingSystem ? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) : Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

                result = GetVisualStudioPath(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles),
                    @"Microsoft Visual Studio\2022\{0}\Common7\IDE\CommonExtensions\Microsoft\TeamFoundation\Team Explorer", vsDiffMerge);
                if (result == null)
                {
                    result = GetVisualStudioPath(programFilesX86,
                        @"Microsoft Visual Studio\2019\{0}\Common7\IDE\CommonExtensions\Microsoft\TeamFoundation\Team Explorer", vsDiffMerge);
                }

                if (result == null)
                {
                    result = GetVisualStudioPath(programFilesX86,
                        @"Microsoft Visual Studio\2017\{0}\Common7\IDE\CommonExtensions\Microsoft\TeamFoundation\Team Explorer", vsDiffMerge);
                }

                if (result == null)
                {
                    string editoronlyTest = Path.Combine(programFilesX86, @"Microsoft Visual Studio 14.0\Common7\IDE", vsDiffMerge);
                    if (File.Exists(editoronlyTest))
                        result = editoronlyTest;
                }

                // Errors inside a branch only appear when that tool was chosen by name, so the
                // automatic search can go on to the next tool.
                if (result == null && tool != String.Empty)
                {
                    Shell.ShowError("The selected merge tool '" + tool + "' was not found.");
                    return null;
                }
            }

            if (result == null)
            {
                if (tool == String.Empty || tool == "Compare It!")
                {
                    string comparIt = "wincmp3.exe";
                    string programFilesX86 = Environment.Is64BitOperatingSystem ? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) : Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

                    string comparItTest = Path.Combine(programFilesX86, @"Compare It!", comparIt);
                    if (File.Exists(comparItTest))
                        result = comparItTest;

                    if (result == null && tool != String.Empty)
                    {
                        Shell.ShowError("The selected merge tool '" + tool + "' was not found. Please download, install, and launch once from: https://www.grigsoft.com/wincmp-setup.zip");
                        return null;
                    }
                }
            }

            if (result == null)
            {
                if (tool == String.Empty || tool == "KDiff3")
                {
                    // KDiff3's install folder is read from the key's default value.
                    using (RegistryKey kdiff3Key = Registry.CurrentUser.OpenSubKey(@"Software\KDiff3"))
                    {
                        if (kdiff3Key != null)
                            result = Path.Combine((string)kdiff3Key.GetValue(null), "kdiff3.exe");
                    }
                    if (result == null && tool != String.Empty)
                    {
                        Shell.ShowError("The selected merge tool '" + tool + "' was not found. Please download, install, and launch once from: https://sourceforge.net/projects/kdiff3/files/latest/download?source=files");
                        return null;
                    }
                }
            }

            if (result == null)
            {
                // Any setting name not matched above, WinMerge included, ends in this branch.
                using (RegistryKey winMergeKey = Registry.CurrentUser.OpenSubKey(@"Software\Thingamahoochie\WinMerge"))
                {
                    if (winMergeKey != null)
                    {
                        result = (string)winMergeKey.GetValue("Executable");
                        // An Executable value pointing inside AppData\Local\kBuilder is removed
                        // from the registry and not used.
                        if ((result != null) && (result.Contains(@"AppData\Local\kBuilder")))
                        {
                            winMergeKey.DeleteValue("Executable");
                            result = null;
                        }
                    }
                }

                if (result == null && tool != String.Empty)
                {
                    Shell.ShowError("The selected merge tool '" + tool + "' was not found. Please download, install, and launch once from: http://winmerge.org/downloads");
                    return null;
                }
            }

            // Only reached with an empty setting when no tool at all was found.
            if (result == null)
            {
                Shell.ShowError("Visual Studio, KDiff3, or WinMerge is required to use this feature (in order of preference). Please download, install, and launch once from: (KDiff3) https://sourceforge.net/projects/kdiff3/files/latest/download?source=files or (WinMerge) http://winmerge.org/downloads");
                return null;
            }

            // Registry-based paths were not checked before, so the final path must exist on disk.
            if (!File.Exists(result))
            {
                Shell.ShowError("Merge tool could not be located.");
                return null;
            }

            return result;
        }

        /// <summary>
        /// The format string's {0} is filled with each edition in turn (Preview, Professional,
        /// Enterprise, Community) and the first existing file is returned, or null. For example the
        /// 2022 format under "C:\Program Files" first tries "...\Microsoft Visual
        /// Studio\2022\Preview\...\vsDiffMerge.exe".
        /// </summary>
        private static string GetVisualStudioPath(string programFilesX86, string vsPathBaseFormat, string vsDiffMerge)
        {
            string vsDiffMegePath = null;

            var fullVSPath = Path.Combine(programFilesX86, vsPathBaseFormat, vsDiffMerge);
            var fullvsDiffMergePath = string.Format(fullVSPath, "Preview");
            if (File.Exists(fullvsDiffMergePath))
            {
                vsDiffMegePath = fullvsDiffMergePath;
            }
            else
            {
                fullvsDiffMergePath = string.Format(fullVSPath, "Professional");
                if (File.Exists(fullvsDiffMergePath))
                {
                    vsDiffMegePath = fullvsDiffMergePath;
                }
                else
                {
                    fullvsDiffMergePath = string.Format(fullVSPath, "Enterprise");

                    if (File.Exists(fullvsDiffMergePath))
                    {
                        vsDiffMegePath = fullvsDiffMergePath;
                    }
                    else
                    {
                        fullvsDiffMergePath = string.Format(fullVSPath, "Community");
                        if (File.Exists(fullvsDiffMergePath))
                        {
                            vsDiffMegePath = fullvsDiffMergePath;
                        }
                    }
                }
            }

            return vsDiffMegePath;
        }

        /// <summary>
        /// Replaces path with its short form. The file must exist: otherwise the API returns 0 and
        /// path becomes an empty string.
        /// </summary>
        private static void EnsureShortPathName(ref string path)
        {
            // A call with no buffer returns the needed length including the terminating null,
            // which sizes the buffer for the second call.
            int length = GetShortPathName(path, null, 0);
            StringBuilder builder = new StringBuilder(length);
            GetShortPathName(path, builder, length);
            path = builder.ToString();
        }

    }
}
