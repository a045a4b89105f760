/*
 * One markup on a file: its id, the file's Guid and name, the page, the content, the author name
 * and id, the type, the creation time, the status and the markup source.
 */
using System;
using alnevan.galnelio.@file;
 
namespace alnevan.galnelio.kpi.domain.markup
{
    public class Markup
    {
        public string id { get; set; }
        public Guid fileGuid { get; set; }
        public string filename { get; set; }
        public int page { get; set; }
        public string content { get; set; }
        public string author { get; set; }
        public long authorId { get; set; }
        public string type { get; set; }
        public DateTime created { get; set; }
        public string status { get; set; }
        public FileMarkupSource source { get; set; }
    }
}
