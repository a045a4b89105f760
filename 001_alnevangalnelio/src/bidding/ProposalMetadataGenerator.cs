/*
 * Turns proposal entities into ordered sections of line-item metadata for a bid sheet. Proposal
 * items from every entity are split into regular and substitution items. Regular items sharing an
 * item number are merged, labelled by resolving attribute tokens against the first entity of the
 * group, and sorted by number. When the first entity's bid solicitation asks for a hierarchical
 * view, regular items are nested by their pipe-separated work-breakdown keys and kept in one
 * section; otherwise alternates get a section of their own. Substitution and additional-item
 * sections are appended only when they are non-empty.
 */
using alnevan.galnelio.hub.entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.bidding
{
	public static class ProposalMetadataGenerator
	{
		private const string ItemLabelFormat = "[Attribute(ItemNumber)] [Attribute(WorkBreakdownItem.Code)] [Attribute(Description)]";

		public static IEnumerable<ProposalItemSectionMetadata> Generate(IEnumerable<EntityData> entities)
		{
			return fillMetadata(entities);
		}

		private static IEnumerable<ProposalItemSectionMetadata> fillMetadata(IEnumerable<EntityData> entities)
		{
			var sections = new List<ProposalItemSectionMetadata>();

			var entityTokenResolver = new EntityTokenResolver();
			// Only the first entity decides the view; an empty input yields false.
			var useHierarchicalView = entities.FirstOrDefault()?.ResolveBoolean("BidSolicitation.UseHierarchicalView") == true;

			var groups = entities.SelectMany(e => e.Entities("ProposalItems")).GroupBy(e => e.BooleanOrDefault("IsSubstitution")).ToList();

			// Sorting is by string, so "10" comes before "9". Splitting on '|' turns "A|B|C" into
			// three segments, while an empty key gives one empty segment.
			var itemMetadata = groups.Where(g => !g.Key).SelectMany(g => g).GroupBy(e => e.String("ItemNumber")).Select(g => new ProposalItemMetadata
			{
				Label = entityTokenResolver.ReplaceTokens(ItemLabelFormat, g.First()),
				Number = g.Key,
				IsAlternate = g.First().BooleanOrDefault("IsAlternate"),
				IsSubstitution = false,
				IsSummary = g.First().BooleanOrDefault("IsSummary"),
				WorkBreakdownItemKey = g.First().ResolveString("WorkBreakdownItem.ItemKey", ""),
				WorkBreakdownSegments = g.First().ResolveString("WorkBreakdownItem.ItemKey", "").Split('|')
			}).OrderBy(d => d.Number).ToList();

			if (useHierarchicalView)
			{
				// Only root items remain in the list; deeper items are reachable through each
				// parent's Items.
				itemMetadata = fillMetadataHierarchy(itemMetadata).ToList();
			}

			var substitutionItemMetadata = groups.Where(g => g.Key).SelectMany(g => g).Select(e => new ProposalItemMetadata
			{
				Id = e.Id(),
				Label = entityTokenResolver.ReplaceTokens(ItemLabelFormat, e),
				Number = e.String("ItemNumber"),
				IsAlternate = false,
				IsSubstitution = true
			}).OrderBy(d => d.Number).ToList();

			// In the hierarchical view alternates stay in this section, because no separate
			// ALTERNATES section is added.
			sections.Add(new ProposalItemSectionMetadata
			{
				ShowSubtotal = true,
				ExcludeFromTotal = false,
				Items = useHierarchicalView
					? itemMetadata.ToList()
					: itemMetadata.Where(i => !i.IsAlternate).ToList(),
				Label = "BID SHEET"
			});

			if (!useHierarchicalView)
			{
				sections.Add(new ProposalItemSectionMetadata
				{
					ShowSubtotal = false,
					ExcludeFromTotal = false,
					Items = itemMetadata.Where(i => i.IsAlternate).ToList(),
					Label = "ALTERNATES"
				});
			}

			if (substitutionItemMetadata.Count > 0)
			{
				sections.Add(new ProposalItemSectionMetadata
				{
					ShowSubtotal = false,
					ExcludeFromTotal = false,
					Items = substitutionItemMetadata,
					Label = "SUBSTITUTIONS",
				});
			}

			// Additional items are merged by item number like regular items, and their section
			// sets ExcludeFromTotal.
			var additionalItemMetadata = entities.SelectMany(e => e.Entities("AdditionalItems")).GroupBy(e => e.String("ItemNumber")).Select(g => new ProposalItemMetadata
			{
				Label = entityTokenResolver.ReplaceTokens(ItemLabelFormat, g.First()),
				Number = g.Key,
				IsAdditional = true,
			}).OrderBy(d => d.Number).ToList();

			if (additionalItemMetadata.Count > 0)
			{
				sections.Add(new ProposalItemSectionMetadata
				{
					ShowSubtotal = false,
					ExcludeFromTotal = true,
					Items = additionalItemMetadata,
					Label = "ADDITIONAL ITEMS"
				});
			}

			return sections;
		}

		/// <summary>
		/// A root has at most one segment, or no item with a shorter key is a pipe-delimited prefix
		/// of its key. With keys "A", "A|B" and "A|B|C" only "A" is a root; without "A", "A|B"
		/// would be one.
		/// </summary>
		private static IEnumerable<ProposalItemMetadata> fillMetadataHierarchy(IEnumerable<ProposalItemMetadata> itemMetadata)
		{
			var roots = itemMetadata
				.Where(i => i.WorkBreakdownSegments.Length <= 1 || !itemMetadata.Any(i2 => i2.WorkBreakdownSegments.Length < i.WorkBreakdownSegments.Length && i.WorkBreakdownItemKey.StartsWith(i2.WorkBreakdownItemKey + "|")))
				.ToList();

			var queue = new Queue<ProposalItemMetadata>(roots);
			while (queue.Count > 0)
			{
				var parent = queue.Dequeue();
				// Items with an empty key are skipped, so their Items is never assigned here.
				if (string.IsNullOrEmpty(parent.WorkBreakdownItemKey)) continue;

				var children = new List<ProposalItemMetadata>();
				// Descendants are visited in key order, and each is a direct child unless a
				// shorter prefix of its key is already a child. For parent "A" with "A|B", "A|B|C"
				// and "A|D", the children are "A|B" and "A|D"; "A|B|C" is picked up when "A|B" is
				// dequeued.
				foreach (var item in itemMetadata.Where(i => i.WorkBreakdownItemKey.StartsWith(parent.WorkBreakdownItemKey + "|")).OrderBy(i => i.WorkBreakdownItemKey))
				{
					var hasParent = false;
					for (int i = item.WorkBreakdownSegments.Length - 1; i > 0; i--)
					{
						var parentItemKey = string.Join("|", item.WorkBreakdownSegments.Take(i));
						if (children.FirstOrDefault(r => r.WorkBreakdownItemKey == parentItemKey) != null)
						{
							hasParent = true;
							break;
						}
					}

					if (!hasParent)
					{
						children.Add(item);
						queue.Enqueue(item);
					}
				}

				parent.Items = children;
			}

			return roots;
		}
	}
}
