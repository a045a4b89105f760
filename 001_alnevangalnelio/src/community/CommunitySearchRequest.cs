/*
 * Carries the free text for a community search.
 */
using System.Diagnostics.CodeAnalysis;

namespace alnevan.galnelio.community
{
    public class CommunitySearchRequest
    {
        public string SearchText { get; set; }
    }
}
