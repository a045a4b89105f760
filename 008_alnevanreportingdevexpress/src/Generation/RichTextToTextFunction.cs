/*
 * Registers a one-operand report expression function that loads a string into a rich edit document
 * server as HTML and returns the document's plain text, passing any other operand back unchanged.
 */
using DevExpress.XtraReports.Expressions;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit;
using System;
using System.Linq;

namespace alnevan.reporting.devexpress.Generation;

public class RichTextToTextFunction : ReportCustomFunctionOperatorBase
{
    /// <summary>
    /// One server per function instance is reused by every Evaluate call, and each call replaces
    /// the previous content.
    /// </summary>
    private DevExpress.XtraRichEdit.RichEditDocumentServer _richEditServer;
    public RichTextToTextFunction()
	{
        _richEditServer = new RichEditDocumentServer();
	}
    public override string Name => "RichTextToText";
    public override string FunctionCategory => "String";
    public override string Description => "Convert rich text string to plain text string.";
    public override int MaxOperandCount => 1;
    public override int MinOperandCount => 1;

    public override bool IsValidOperandCount(int count)
    {
        return count == 1;
    }
    public override bool IsValidOperandType(int operandIndex, int operandCount, Type type)
    {
        return type == typeof(string);
    }
    public override Type ResultType(params Type[] operands)
    {
        return typeof(string);
    }
    public override object Evaluate(params object[] operands)
    {
        // A null or non-string operand, such as the integer 5, skips conversion and is returned as
        // is.
        if (operands.First() is string richtext)
        {
            // The input is parsed as HTML, and Text then reads back only its plain text.
            _richEditServer.HtmlText = richtext;
            return _richEditServer.Text;
        }

        return operands.First();
    }
}
