/*
 * Supplies code-completion entries for the AvalonEdit XML editor, each being an attribute name or
 * an element name. When an entry is chosen, Complete replaces the typed segment with a template
 * and moves the caret inside it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Schema;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using System.Windows.Media;

namespace alnevan.resourcebuilder.kBuilder.Project.App
{
  public class XmlCompletionData : ICompletionData
  {
    private readonly bool _isAttribute;

    public XmlCompletionData(string text, string description, bool isAttribute)
    {
      _isAttribute = isAttribute;
      Text = text;
      Description = description;
    }

    public ImageSource Image => null;

    public string Text { get; private set; }

    /// <summary>
    /// An attribute shows its description in parentheses, for example "id (key)"; an element shows
    /// only its name.
    /// </summary>
    public object Content => Text + (_isAttribute ? " (" + Description?.ToString() + ")" : string.Empty);

    public object Description { get; private set; }

    public double Priority { get; }

    public void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs)
    {
      if (_isAttribute)
      {
        // Inserts, for example, id="" and steps back one character so the caret sits between the
        // quotes.
        textArea.Document.Replace(completionSegment, Text + "=\"\"");
        textArea.Caret.Offset -= 1;
      }
      else
      {
        string textContent = Text + "></" + Text + ">";
        textArea.Document.Replace(completionSegment, textContent);
        // For "item" the text "item></item>" is inserted, and the caret moves back 1 + 4 + 2 = 7
        // characters, landing between the opening and closing tags.
        textArea.Caret.Offset -= 1 + Text.Length + 2;
      }
    }
  }
}
