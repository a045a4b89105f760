/*
 * Wraps a list of Markup items, started empty so callers can append them.
 */
using System.Collections.Generic;
 
namespace alnevan.galnelio.kpi.domain.markup
{
    public class List
    {
        public List<Markup> markups { get; set; }
 
        public List()
        {
            markups = new List<Markup>();
        }
    }
}
