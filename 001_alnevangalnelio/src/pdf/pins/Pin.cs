/*
 * Plain data holder for a pin on a PDF page: its identity and labels, its page with that page's
 * rotation and size, its position and size, the IDs it intersects, and display flags.
 */
using System.ComponentModel.DataAnnotations;

namespace alnevan.galnelio.pdf.pins
{
public class Pin
{
    /// <summary>
    /// Nothing in this class reads these two attribute names; they are published as constants for
    /// callers.
    /// </summary>
    public const string DefaultNumberAttribute = "Number";
    public const string SecondDefaultNumberAttribute = "Name";

    public string Initials { get; set; }
    public string Number { get; set; }
    public string Id { get; set; }
    public bool IsEditable { get; set; }
    public bool IsHighlighted { get; set; }
    public int Page { get; set; }
    public int PageRotation { get; set; }
    public double PageHeight { get; set; }
    public double PageWidth { get; set; }
    public double X { get; set; }
    public double Y { get; set; }
    public double Width { get; set; }
    public double Height { get; set; }
    public string[] IntersectingIDs { get; set; }
    public bool IsAlnevanPin { get; set; }
}
}
