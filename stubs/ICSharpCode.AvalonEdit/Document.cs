// Stand-in for ICSharpCode.AvalonEdit's document model (ICSharpCode.AvalonEdit.Document): only the
// members kBuilder calls. The document keeps its text and splits it into lines on demand.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ICSharpCode.AvalonEdit.Document
{
    public interface ISegment
    {
        int Offset { get; }

        int Length { get; }

        int EndOffset { get; }
    }

    public class TextSegment : ISegment
    {
        public int StartOffset { get; set; }

        public int Length { get; set; }

        public int Offset => StartOffset;

        public int EndOffset
        {
            get => StartOffset + Length;
            set => Length = value - StartOffset;
        }
    }

    public class DocumentLine : ISegment
    {
        internal DocumentLine(int lineNumber, int offset, int length, int delimiterLength)
        {
            LineNumber = lineNumber;
            Offset = offset;
            Length = length;
            DelimiterLength = delimiterLength;
        }

        public int LineNumber { get; }

        public int Offset { get; }

        public int Length { get; }

        public int DelimiterLength { get; }

        public int EndOffset => Offset + Length;

        /// <summary>
        /// Always false here, because every read of Lines makes new line objects; AvalonEdit keeps
        /// each line object and sets this true once that line is removed.
        /// </summary>
        public bool IsDeleted => false;
    }

    public class TextDocument
    {
        private string _text;

        public TextDocument(string text = "")
        {
            _text = text ?? string.Empty;
        }

        public event EventHandler TextChanged;

        public IServiceProvider ServiceProvider { get; set; } = new ServiceContainer();

        public string Text
        {
            get => _text;
            set
            {
                // Null becomes empty text here, where AvalonEdit throws ArgumentNullException.
                _text = value ?? string.Empty;
                TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int TextLength => _text.Length;

        /// <summary>
        /// Built anew from the whole text on every read, so the list is a snapshot, unlike
        /// AvalonEdit's line list, which follows later edits.
        /// </summary>
        public IList<DocumentLine> Lines
        {
            get
            {
                var lines = new List<DocumentLine>();
                var start = 0;
                for (var i = 0; i < _text.Length; i++)
                {
                    if (_text[i] == '\n' || _text[i] == '\r')
                    {
                        var delimiter = _text[i] == '\r' && i + 1 < _text.Length && _text[i + 1] == '\n' ? 2 : 1;
                        lines.Add(new DocumentLine(lines.Count + 1, start, i - start, delimiter));
                        i += delimiter - 1;
                        start = i + 1;
                    }
                }
                lines.Add(new DocumentLine(lines.Count + 1, start, _text.Length - start, 0));
                return lines;
            }
        }

        public int LineCount => Lines.Count;

        public DocumentLine GetLineByNumber(int number)
        {
            return Lines[number - 1];
        }

        public DocumentLine GetLineByOffset(int offset)
        {
            // Past the end this gives the last line, and below zero it throws
            // InvalidOperationException; AvalonEdit throws ArgumentOutOfRangeException for both.
            return Lines.Last(l => l.Offset <= offset);
        }

        public string GetText(int offset, int length)
        {
            return _text.Substring(offset, length);
        }

        public string GetText(ISegment segment)
        {
            return GetText(segment.Offset, segment.Length);
        }

        public char GetCharAt(int offset)
        {
            return _text[offset];
        }

        public void Insert(int offset, string text)
        {
            Replace(offset, 0, text);
        }

        public void Remove(int offset, int length)
        {
            Replace(offset, length, string.Empty);
        }

        public void Replace(int offset, int length, string text)
        {
            Text = _text.Substring(0, offset) + text + _text.Substring(offset + length);
        }

        public void Replace(ISegment segment, string text)
        {
            Replace(segment.Offset, segment.Length, text);
        }

        public TextLocation GetLocation(int offset)
        {
            var line = GetLineByOffset(offset);
            return new TextLocation(line.LineNumber, offset - line.Offset + 1);
        }

        public int GetOffset(int line, int column)
        {
            return GetLineByNumber(line).Offset + column - 1;
        }

        private sealed class ServiceContainer : IServiceProvider
        {
            public object GetService(Type serviceType)
            {
                return null;
            }
        }
    }

    public struct TextLocation
    {
        public TextLocation(int line, int column)
        {
            Line = line;
            Column = column;
        }

        public int Line { get; }

        public int Column { get; }
    }

    public enum CaretPositioningMode
    {
        WordStart
    }

    /// <summary>
    /// Caret stops in a document. With WordStart a stop is where a run of identifier characters or
    /// a run of other symbols begins; the document start is a stop as well.
    /// </summary>
    public static class TextUtilities
    {
        private enum CharacterClass
        {
            Whitespace,
            Identifier,
            Other
        }

        public static int GetNextCaretPosition(TextDocument document, int offset, System.Windows.Documents.LogicalDirection direction, CaretPositioningMode mode)
        {
            int step = direction == System.Windows.Documents.LogicalDirection.Backward ? -1 : 1;
            for (int position = offset + step; position > 0 && position < document.TextLength; position += step)
            {
                if (IsWordStart(document, position))
                {
                    return position;
                }
            }
            // With no stop found this gives 0 or TextLength, where AvalonEdit gives -1 when there
            // is no further caret position.
            return step < 0 ? 0 : document.TextLength;
        }

        private static bool IsWordStart(TextDocument document, int position)
        {
            CharacterClass current = GetClass(document.GetCharAt(position));
            return current != CharacterClass.Whitespace && GetClass(document.GetCharAt(position - 1)) != current;
        }

        private static CharacterClass GetClass(char c)
        {
            if (char.IsWhiteSpace(c))
            {
                return CharacterClass.Whitespace;
            }
            return char.IsLetterOrDigit(c) || c == '_' ? CharacterClass.Identifier : CharacterClass.Other;
        }
    }
}
