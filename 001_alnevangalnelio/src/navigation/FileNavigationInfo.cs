/*
 * Data holder for a file reached through a navigation entity. The [Required] attributes mark the
 * members that DataAnnotations validation demands, and FileEntityGuid and the nullable CanMarkup
 * carry no such attribute.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace alnevan.galnelio.navigation
{
    public class FileNavigationInfo
    {
        [Required]
        public long PartitionId { get; set; }
        [Required]
        public long NavigationEntityId { get; set; }
        [Required]
        public string NavigationEntityDef { get; set; }
        [Required]
        public long FileEntityId { get; set; }
        public Guid FileEntityGuid { get; set; }
        [Required]
        public string FileName { get; set; }
        public bool? CanMarkup { get; set; }
    }
}
