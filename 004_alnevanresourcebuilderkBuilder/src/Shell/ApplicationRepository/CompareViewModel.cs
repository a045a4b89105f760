/*
 * Builds a side-by-side comparison of two text files and lets the user step through the
 * differences. Initialize runs on a worker thread and reads both files. It asks MergeService for a
 * diff of the two paths and parses the diff's range headers into DiffPart records. It then turns
 * those records into two row lists aligned by a shared virtual line number, inserting padded rows
 * wherever one side has nothing opposite. The lists become the editor texts and the
 * LeftDiffs/RightDiffs the view highlights, while the move commands walk _parts by index. TryClose
 * completes CompletedTask with the dialog outcome.
 */
using alnevan.resourcebuilder.kBuilder.Core;
using alnevan.resourcebuilder.kBuilder.Core.Event_Messages;
using alnevan.resourcebuilder.kBuilder.Diff;
using alnevan.resourcebuilder.kBuilder.Helpers;
using alnevan.resourcebuilder.kBuilder.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Caliburn.Micro;
using Gemini.Framework;

namespace alnevan.resourcebuilder.kBuilder.Shell.ApplicationRepository
{
    public sealed class CompareViewModel : ViewModel
    {
        /// <summary>
        /// Backs CompletedTask, so a caller can await the end of the comparison; it is completed
        /// only in TryClose.
        /// </summary>
        private TaskCompletionSource<bool> _completedTask = new TaskCompletionSource<bool>();
        string _pathSource;
        string _pathTarget;
        DiffPart[] _parts;
        /// <summary>
        /// -1 means no part is selected yet, so the first MoveNextDiff lands on index 0, and moving
        /// back stays disabled until index 1.
        /// </summary>
        int _currentPartIndex = -1;
        RelayCommand _previousDiffCommand;
        RelayCommand _nextDiffCommand;
        string _sourceName;
        string _targetName;
        string _sourceContent;
        string _targetContent;
        int _currentDiff;
        int _diffCount;
        List<DiffLineViewModel> _leftDiffs;
        List<DiffLineViewModel> _rightDiffs;

        /// <summary>
        /// Fixed tab title; the setter discards any assigned value.
        /// </summary>
        public override string Name 
        { 
            get { return "Compare"; } 
            set { } 
        }
        public Task<bool> CompletedTask 
        { 
            get { return _completedTask.Task; } 
        }

        public CompareViewModel(string pathSource, string pathTarget)
        {
            _pathSource = pathSource;
            _pathTarget = pathTarget;
            IsDirty = false;
        }

        /// <summary>
        /// Matches a range header at the start of any line (Multiline), in the style of normal diff
        /// output. For example, "3,5c3,6" gives leftStart 3, leftEnd 5, diffType c, rightStart 3
        /// and rightEnd 6, while "7a8" leaves both end groups empty. Text lines that don't begin
        /// with digits are not matched.
        /// </summary>
        static Regex _diffRegex = new Regex(@"^(?<leftStart>\d+)\,?(?<leftEnd>\d*)(?<diffType>.)(?<rightStart>\d+)\,?(?<rightEnd>\d*)", RegexOptions.Multiline | RegexOptions.Compiled);

        public Task Initialize()
        {
            // Everything below runs on the thread pool, so the fields and the property-change
            // notifications raised by the setters are written from that worker thread.
            return Task.Run(async () =>
            {
                List<string> sourceLines = new List<string>();
                List<string> targetLines = new List<string>();

                using (var reader = FileHelper.OpenStreamReader(_pathSource))
                {
                    // Peek returns -1 at end of stream, so every line is read; an empty file
                    // yields an empty list.
                    while (reader.Peek() > -1)
                    {
                        sourceLines.Add(reader.ReadLine());
                    }
                }

                using (var reader = FileHelper.OpenStreamReader(_pathTarget))
                {
                    while (reader.Peek() > -1)
                    {
                        targetLines.Add(reader.ReadLine());
                    }
                }

                // Only the header lines of this diff text are used, through BuildDiffParts; the
                // line texts come from the lists read above.
                string result = await IoC.Get<MergeService>().DiffCompare(_pathSource, _pathTarget);

                // currentPosition counts the aligned rows already emitted, so the next row's
                // VirtualLine is currentPosition + 1. Each padding counter is the number of blank
                // rows inserted on that side so far. A side's real zero-based line index is
                // therefore currentPosition minus its padding.
                int currentPosition = 0;
                int leftPadding = 0;
                int rightPadding = 0;
                int diffCount = 0;

                List<DiffLineViewModel> leftDiffs = new List<DiffLineViewModel>();
                List<DiffLineViewModel> rightDiffs = new List<DiffLineViewModel>();

                _parts = BuildDiffParts(result).ToArray();

                foreach (var part in _parts)
                {
                    // Ends up equal to _parts.Length, one per parsed header.
                    diffCount++;

                    // Diff line numbers are 1-based, which is why texts below are read at index l
                    // - 1.
                    IEnumerable<int> oldLines = Enumerable.Range(part.LeftStartLine, part.LeftLineCount);
                    IEnumerable<int> newLines = Enumerable.Range(part.RightStartLine, part.RightLineCount);

                    switch (part.Type)
                    {
                        // Example: source A,B,C against target A,B,X,Y,C, with an Add part whose
                        // RightStartLine is 3 and RightLineCount is 2. Rows 1–2 are copied to both
                        // sides. X and Y become right rows 3–4 with padded left rows, and
                        // leftPadding becomes 2. The closing loop then maps row 5 to source index
                        // 2 and target index 4, which is C on both sides.
                        case DiffType.Add:
                            // Copies the unchanged rows before the insertion point; the guard
                            // stops the left side once its lines run out.
                            while (currentPosition < part.RightStartLine + rightPadding - 1)
                            {
                                if (sourceLines.Count > currentPosition - leftPadding)
                                {
                                    leftDiffs.Add(new DiffLineViewModel() { Line = currentPosition + 1 - leftPadding, VirtualLine = currentPosition + 1, Text = sourceLines[currentPosition - leftPadding] });
                                }

                                rightDiffs.Add(new DiffLineViewModel() { Line = currentPosition + 1 - rightPadding, VirtualLine = currentPosition + 1, Text = targetLines[currentPosition - rightPadding] });
                                ++currentPosition;
                            }

                            // Each inserted target line gets a padded left row at the same virtual
                            // line. The growing leftPadding shifts the later left indices back by
                            // one per row.
                            newLines.Apply(l =>
                                {
                                    rightDiffs.Add(new DiffPartLineViewModel(part) { Line = l, VirtualLine = currentPosition + 1, Text = targetLines[l - 1] });
                                    leftDiffs.Add(new DiffPartLineViewModel(part) { Line = -1, VirtualLine = currentPosition + 1, IsPaddedLine = true });

                                    ++leftPadding;
                                    ++currentPosition;
                                });

                            break;
                        // Mirrors Add: it aligns on LeftStartLine, emits the removed source lines,
                        // and pads the right side instead.
                        case DiffType.Remove:
                            while (currentPosition < part.LeftStartLine + leftPadding - 1)
                            {
                                leftDiffs.Add(new DiffLineViewModel() { Line = currentPosition + 1 - leftPadding, VirtualLine = currentPosition + 1, Text = sourceLines[currentPosition - leftPadding] });
                                if (targetLines.Count > currentPosition - rightPadding)
                                {
                                    rightDiffs.Add(new DiffLineViewModel() { Line = currentPosition + 1 - rightPadding, VirtualLine = currentPosition + 1, Text = targetLines[currentPosition - rightPadding] });
                                }
                                ++currentPosition;
                            }

                            oldLines.Apply(l =>
                                {
                                    leftDiffs.Add(new DiffPartLineViewModel(part) { Line = l, VirtualLine = currentPosition + 1, Text = sourceLines[l - 1] });
                                    rightDiffs.Add(new DiffPartLineViewModel(part) { Line = -1, VirtualLine = currentPosition + 1, IsPaddedLine = true });

                                    ++rightPadding;
                                    ++currentPosition;
                                });

                            break;
                        // Catches up the unchanged rows, aligned on the right start, so that both
                        // changed blocks begin at the same virtual row.
                        case DiffType.Change:
                            while (currentPosition < part.RightStartLine + rightPadding - 1)
                            {
                                leftDiffs.Add(new DiffLineViewModel() { Line = currentPosition + 1 - leftPadding, VirtualLine = currentPosition + 1, Text = sourceLines[currentPosition - leftPadding] });
                                rightDiffs.Add(new DiffLineViewModel() { Line = currentPosition + 1 - rightPadding, VirtualLine = currentPosition + 1, Text = targetLines[currentPosition - rightPadding] });
                                ++currentPosition;
                            }

                            // The right block restarts at the saved position, and the shorter
                            // block is padded, so both sides advance by the larger count. For
                            // example, 2 old lines against 3 new lines gives the left side 2 text
                            // rows and 1 padded row, and the right side 3 rows.
                            int newPosition = currentPosition;
                            oldLines.Apply(l =>
                            {
                                leftDiffs.Add(new DiffPartLineViewModel(part) { Line = l, VirtualLine = currentPosition + 1, Text = sourceLines[l - 1], ChangeDirection = DiffPartLineViewModel.ChangeDirectionType.Left });
                                ++currentPosition;
                            });
                            for (int i = 0; i < part.RightLineCount - part.LeftLineCount; i++)
                            {
                                leftDiffs.Add(new DiffPartLineViewModel(part) { Line = -1, VirtualLine = currentPosition + 1, IsPaddedLine = true });
                                ++leftPadding;
                                ++currentPosition;
                            }
                            currentPosition = newPosition;

                            newLines.Apply(l =>
                                {
                                    rightDiffs.Add(new DiffPartLineViewModel(part) { Line = l, VirtualLine = currentPosition + 1, Text = targetLines[l - 1], ChangeDirection = DiffPartLineViewModel.ChangeDirectionType.Right });
                                    ++currentPosition;
                                });
                            for (int i = 0; i < part.LeftLineCount - part.RightLineCount; i++)
                            {
                                rightDiffs.Add(new DiffPartLineViewModel(part) { Line = -1, VirtualLine = currentPosition + 1, IsPaddedLine = true });
                                ++rightPadding;
                                ++currentPosition;
                            }

                            break;
                    }
                }

                // Emits the trailing unchanged rows. Each side's guard stops adding rows once that
                // side's own lines are used up.
                while (currentPosition < Math.Max(sourceLines.Count + leftPadding, targetLines.Count + rightPadding))
                {
                    if (sourceLines.Count > currentPosition - leftPadding)
                    {
                        leftDiffs.Add(new DiffLineViewModel() { Line = currentPosition + 1 - leftPadding, VirtualLine = currentPosition + 1, Text = sourceLines[currentPosition - leftPadding] });
                    }

                    if (targetLines.Count > currentPosition - rightPadding)
                    {
                        rightDiffs.Add(new DiffLineViewModel() { Line = currentPosition + 1 - rightPadding, VirtualLine = currentPosition + 1, Text = targetLines[currentPosition - rightPadding] });
                    }

                    ++currentPosition;
                }

                // Padded rows become blank lines, so line N in each editor corresponds to
                // VirtualLine N on both sides.
                SourceContent = BuildContent(leftDiffs);
                TargetContent = BuildContent(rightDiffs);

                _leftDiffs = leftDiffs;
                _rightDiffs = rightDiffs;
                DiffCount = diffCount;

                // Handlers of the ready message run on this worker thread, while the progress
                // message is marshalled to the UI thread.
                EventAggregator.PublishOnCurrentThread(new ViewModelReadyEventMessage<CompareViewModel>(this));
                EventAggregator.PublishOnUIThread(new ProgressEventMessage(1, 1));
            });
        }

        public string SourceName
        {
            get { return _sourceName; }
            set
            {
                if (_sourceName != value)
                {
                    _sourceName = value;
                    // The display name uses only the text before the first hyphen; for example,
                    // "Strings-3" shows as "Compare: Strings".
                    DisplayName = Name + ": " + value.Substring(0, value.IndexOf('-'));
                    NotifyOfPropertyChange("SourceName");
                }
            }
        }
        public string TargetName
        {
            get { return _targetName; }
            set
            {
                if (_targetName != value)
                {
                    _targetName = value;
                    NotifyOfPropertyChange("TargetName");
                }
            }
        }
        public string SourceContent
        {
            get { return _sourceContent; }
            set
            {
                if (_sourceContent != value)
                {
                    _sourceContent = value;
                    NotifyOfPropertyChange("SourceContent");
                }
            }
        }
        public string TargetContent
        {
            get { return _targetContent; }
            set
            {
                if (_targetContent != value)
                {
                    _targetContent = value;
                    NotifyOfPropertyChange("TargetContent");
                }
            }
        }
        public int CurrentDiff
        {
            get { return _currentDiff; }
            set
            {
                if (_currentDiff != value)
                {
                    _currentDiff = value;
                    NotifyOfPropertyChange("CurrentDiff");
                }
            }
        }
        public int DiffCount
        {
            get { return _diffCount; }
            set
            {
                if (_diffCount != value)
                {
                    _diffCount = value;
                    NotifyOfPropertyChange("DiffCount");
                }
            }
        }
        /// <summary>
        /// Refer to the lists built by Initialize and are null until it has finished.
        /// </summary>
        public IReadOnlyList<DiffLineViewModel> LeftDiffs
        {
            get { return _leftDiffs; }
        }
        public IReadOnlyList<DiffLineViewModel> RightDiffs
        {
            get { return _rightDiffs; }
        }

        public RelayCommand MovePreviousDiffCommand
        {
            get { return _previousDiffCommand ?? (_previousDiffCommand = new RelayCommand(o => MovePreviousDiff(), o => CanMovePreviousDiff)); }
        }
        public bool CanMovePreviousDiff
        {
            // True only when the selected part is the second or a later one.
            get { return _parts.Length > 0 && _currentPartIndex > 0; }
        }
        /// <summary>
        /// Steps back one part and then performs the same selection, scrolling and highlighting as
        /// MoveNextDiff.
        /// </summary>
        public void MovePreviousDiff()
        {
            CompareView view = (CompareView)GetView();
            var nextPart = _parts[--_currentPartIndex];
            // The left rows of a part cover its whole virtual range, because the left side is
            // padded wherever the right side has extra lines. The same rows therefore drive both
            // highlighters.
            var matchingLines = LeftDiffs.OfType<DiffPartLineViewModel>().Where(d => d.Part == nextPart);

            int firstLine = matchingLines.OrderBy(d => d.VirtualLine).First().VirtualLine;
            int lastLine = matchingLines.OrderBy(d => d.VirtualLine).Last().VirtualLine;
            // Stored 1-based for display; for example, index 0 shows as 1 of DiffCount.
            CurrentDiff = _currentPartIndex + 1;

            // Scrolls so that one row of context sits above the part. For example, firstLine 10
            // gives an offset of 8 line heights, which puts row 9 at the top; the value is clamped
            // at 0 near the start of the file.
            double offset = view.EditorSource.TextArea.TextView.DefaultLineHeight * Math.Max(firstLine - 2, 0);
            view.EditorSource.ScrollToVerticalOffset(offset);

            view.SourceHighlighter.Lines = matchingLines;
            view.TargetHighlighter.Lines = matchingLines;

            // Moving the index can change both availability flags, so both are re-announced to the
            // bindings.
            NotifyOfPropertyChange("CanMovePreviousDiff");
            NotifyOfPropertyChange("CanMoveNextDiff");
        }
        public RelayCommand MoveNextDiffCommand
        {
            get { return _nextDiffCommand ?? (_nextDiffCommand = new RelayCommand(o => MoveNextDiff(), o => CanMoveNextDiff)); }
        }
        public bool CanMoveNextDiff
        {
            // True until the last part is selected, and false when there are no parts at all.
            get { return _parts.Length > 0 && _currentPartIndex < _parts.Length - 1; }
        }
        /// <summary>
        /// Advances to the next part, selects its rows, scrolls the source editor to it and updates
        /// the displayed position.
        /// </summary>
        public void MoveNextDiff()
        {
            CompareView view = (CompareView)GetView();
            var nextPart = _parts[++_currentPartIndex];
            var matchingLines = LeftDiffs.OfType<DiffPartLineViewModel>().Where(d => d.Part == nextPart);

            int firstLine = matchingLines.OrderBy(d => d.VirtualLine).First().VirtualLine;
            int lastLine = matchingLines.OrderBy(d => d.VirtualLine).Last().VirtualLine;
            CurrentDiff = _currentPartIndex + 1;

            double offset = view.EditorSource.TextArea.TextView.DefaultLineHeight * Math.Max(firstLine - 2, 0);
            view.EditorSource.ScrollToVerticalOffset(offset);

            view.SourceHighlighter.Lines = matchingLines;
            view.TargetHighlighter.Lines = matchingLines;

            NotifyOfPropertyChange("CanMovePreviousDiff");
            NotifyOfPropertyChange("CanMoveNextDiff");
        }

        /// <summary>
        /// Joins the row texts with a line break between rows and none after the last. A padded
        /// row's null text makes AppendLine write only a line break, leaving a blank line. An empty
        /// list gives an empty string.
        /// </summary>
        private string BuildContent(IList<DiffLineViewModel> diffs)
        {
            if (diffs.Count == 0)
            {
                return string.Empty;
            }

            StringBuilder strBuilder = new StringBuilder(10000);
            for (int i = 0; i < diffs.Count - 1; i++)
            {
                var diff = diffs[i];
                strBuilder.AppendLine(diff.Text);
            }
            strBuilder.Append(diffs[diffs.Count - 1].Text);
            return strBuilder.ToString();
        }

        /// <summary>
        /// Lazily yields one DiffPart per header match, and an unrecognised type character keeps
        /// the Change default. A missing end number fails TryParse and is left as 0, so "7a8"
        /// produces ends of 0.
        /// </summary>
        private IEnumerable<DiffPart> BuildDiffParts(string result)
        {
            foreach (Match match in _diffRegex.Matches(result))
            {
                DiffType diffType = DiffType.Change;
                switch (match.Groups["diffType"].Value)
                {
                    case "c":
                        diffType = DiffType.Change;
                        break;
                    case "a":
                        diffType = DiffType.Add;
                        break;
                    case "d":
                        diffType = DiffType.Remove;
                        break;
                }

                int.TryParse(match.Groups["leftEnd"].Value, out int leftEnd);
                int.TryParse(match.Groups["rightEnd"].Value, out int rightEnd);

                yield return new DiffPart()
                {
                    LeftStartLine = int.Parse(match.Groups["leftStart"].Value),
                    LeftEndLine = leftEnd,
                    RightStartLine = int.Parse(match.Groups["rightStart"].Value),
                    RightEndLine = rightEnd,
                    Type = diffType
                };
            }
        }

        /// <summary>
        /// The completion result is false only when dialogResult is explicitly false; null counts
        /// as true.
        /// </summary>
        public override void TryClose(bool? dialogResult = null)
        {
            base.TryClose(dialogResult);

            _completedTask.SetResult(dialogResult != false);
        }
    }
}
