/*
 * Turns a hub and its log definition into a query for one partition, paged to the first 100 rows.
 * When the log carries its own stored query, that query is reused and is only filled in where it
 * lacks groupings, sorts or conditions. Otherwise a fresh query on the hub's entity definition is
 * built from the log's groupings, sorts, conditions, partition and processors. Both paths then
 * share one tail. It gathers the attribute paths the log display reads into the query's data
 * explicits, adds typed explicits for dynamic fields and dynamic indicator conditions, and
 * optionally attaches a discussion processor.
 */
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.definition;
using alnevan.galnelio.hub.definition.log;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.explicits;
using alnevan.galnelio.hub.query.processor;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub
{
    public static class LogQueryBuilder
    {
        /// <summary>
        /// Builds a log query from the hub/log definition.
        /// </summary>
        /// <param name="partitionId">DB identifier for the partition.</param>
        /// <param name="includeEmptyGroupingValues">Indicates whether grouping values should be included even if no entities exist for the group.</param>
        public static alnevan.galnelio.hub.query.Query Build (HubInfo hubInfo, LogInfo logInfo, long partitionId, bool includeEmptyGroupingValues = false, bool discussionsEnabled = false)
		{
            // Stays null only on the early return for a missing hub; every other path assigns it
            // before returning.
            alnevan.galnelio.hub.query.Query query = null;

            // With no hub there is no entity definition to query, so the caller receives null
            // rather than a query.
            if (hubInfo == null)
			{
                return query;
			}

            // The null-conditional means this branch runs only with a non-null log, and the else
            // branch returns early on a null log, so the shared tail after this if can call
            // logInfo members without a null check.
            if (logInfo?.Query() != null)
			{
                // Whatever the stored query held, paging is reset to skip 0 and take 100 and the
                // partition is set to the caller's id.
                query = new alnevan.galnelio.hub.query.Query(logInfo.Query().Properties.Clone()).Partition(partitionId).Skip(0).Take(100);

                // Log groupings are added only when the stored query defines none, so the stored
                // query's own groupings are not mixed with the log's.
                if (!query.Groupings().Any() && logInfo.Groupings().Any())
				{
                    foreach (var g in logInfo.Groupings())
					{
                        query.Grouping(new alnevan.galnelio.hub.query.grouping.Grouping(g.Properties));
                    }
                }

                if (!query.Sorts().Any() && logInfo.Sorts().Any())
                {
                    foreach (var s in logInfo.Sorts())
                    {
                        // Each log sort is rebuilt carrying path, direction, dynamic flag and data
                        // type, whereas the from-scratch branch below keeps only path and
                        // direction.
                        query.Sort(new alnevan.galnelio.hub.query.sort.Sort().Path(s.Path()).Direction(s.Direction()).IsDynamic(s.IsDynamic()).DataType(s.DataType()));
                    }
                }

                // User-sourced logs always have their conditions merged in, even when the stored
                // query already has conditions; other sources merge only into a query with none.
                var defaultApply = logInfo.Source() == LogInfo.SourceType.User;

                if (defaultApply || query.Conditions() == null || !query.Conditions().Any())
                {
                    var conditions = new List<Condition>();
                    // The stored query's own condition, when present and non-empty, becomes the
                    // first part of the combination.
                    if (query.Condition()?.Any() ?? false)
                    {
                        conditions.Add(query.Condition());
                    }
                    var logDefinitionCondition = logInfo.LogDefCondition();
                    if (logDefinitionCondition != null)
                    {
                        conditions.Add(logDefinitionCondition);
                    }
                    var condition = logInfo.Condition();
                    if (condition != null)
                    {
                        conditions.Add(condition);
                    }

                    // Two or more parts are ANDed through AllOfCondition, a single part is set
                    // directly, and with no parts the query's condition is left as it was.
                    if (conditions.Count > 1)
                    {
                        query.Condition(new AllOfCondition(conditions));
                    }
                    else if (conditions.Count > 0)
                    {
                        query.Condition(conditions[0]);
                    }
                }
            }
            else
			{
                query = new alnevan.galnelio.hub.query.Query().EntityDef(hubInfo.EntityDef()).Partition(partitionId).Skip(0).Take(100);

                // A hub with no log gets a bare paged query on its entity definition and skips all
                // field gathering below.
                if (logInfo == null)
				{
                    return query;
                }

                foreach (var g in logInfo.Groupings())
				{
                    query.Grouping(new alnevan.galnelio.hub.query.grouping.Grouping(g.Properties));
                }

                var sorts = logInfo.Sorts();
                // Only Ascending and Descending add a sort; a sort whose direction is any other
                // value is skipped.
                foreach (var s in sorts)
				{
                    if (s.Direction() == alnevan.galnelio.hub.query.sort.SortDirection.Ascending)
					{
                        query.Sort(s.Path()).Ascending();
                    }
                    else if (s.Direction() == alnevan.galnelio.hub.query.sort.SortDirection.Descending)
					{
                        query.Sort(s.Path()).Descending();
                    }
                }

                // Log-definition condition and log condition are ANDed when both exist; either one
                // alone is used as is, and with neither the query gets no condition.
                var logDefCondition = logInfo.LogDefCondition();
                if (logInfo.Condition() != null)
				{
                    var condition = logInfo.Condition();

                    if (logDefCondition != null)
					{
                        query.Condition(new AllOfCondition(logDefCondition, condition));
                    }
                    else
					{
                        query.Condition(condition);
                    }
                }
                else if (logDefCondition != null)
				{
                    query.Condition(logDefCondition);
                }

                query.ImplicitsDisabled(true);

                // The log's partition settings replace the partition set above, which is why the
                // caller's partition id has to be written again onto the new partition.
                if (logInfo.Partition() != null)
                {
                    query.Partition(new alnevan.galnelio.hub.query.Partition(logInfo.Partition().Properties.Clone()));
                    query.Partition().Id(partitionId);
                }

                var processors = logInfo.Processors();
                foreach (var p in processors)
				{
                    query.Processor(p);
                }
            }

            // A set, so a path named by several fields, indicators or actions is requested only
            // once.
            var properties = new HashSet<string>();
            // Access-level fields are left out of the requested data paths.
            var dataFields = logInfo.FieldDefs().Where(q => q.FieldType() != FieldType.AccessLevel);
            foreach (var df in dataFields)
			{
                properties.Add(df.Path());
            }

            // Collects the data conditions found inside indicator conditions. Non-dynamic ones
            // contribute plain paths just below, while dynamic ones become typed explicits further
            // down unless a dynamic field removes their entry first.
            var defaultTypes = new Dictionary<string, alnevan.galnelio.hub.condition.DataCondition>();
            var indicators = logInfo.Indicators();
            foreach (var indicator in indicators)
			{
                alnevan.galnelio.hub.condition.DataCondition.GetAllDataConditions(indicator.Condition(), defaultTypes);
            }

            var defaultTypesCollection = defaultTypes.Where(q => !q.Value.IsDynamic()).Select(q => q.Value);
            foreach (var type in defaultTypesCollection)
			{
                properties.Add(type.Path());
            }

            // Paths read by each log action's visible-when and enabled-when conditions are added
            // to the requested set as well.
            var actions = hubInfo.LogActions();
            foreach (var a in actions)
            {
                alnevan.galnelio.hub.condition.DataCondition.GetAllPaths(a.VisibleWhen(), properties);
                alnevan.galnelio.hub.condition.DataCondition.GetAllPaths(a.EnabledWhen(), properties);
            }

            if (logInfo.ThumbnailLayout() != null)
			{
                if (!string.IsNullOrEmpty(logInfo.ThumbnailLayout().FilePath()))
                {
                    // For a thumbnail file path such as Drawing, the requested path is
                    // Drawing.CurrentFile.
                    properties.Add(logInfo.ThumbnailLayout().FilePath() + ".CurrentFile");
                }

                if (!string.IsNullOrEmpty(logInfo.ThumbnailLayout().ToolTipPath()))
                {
                    properties.Add(logInfo.ThumbnailLayout().ToolTipPath());
                }
            }

            if (hubInfo?.DocumentSelector() != null)
            {
                properties.Add("Pins.SourceDocument");
            }

            // The preview viewer adds both its own path and, for a path Doc,
            // Doc.CurrentFile.PreviewStatusId.
            if ((hubInfo?.PreviewDetailViewer() != null) && !string.IsNullOrEmpty(hubInfo.PreviewDetailViewer().Path()))
            {
                properties.Add(hubInfo.PreviewDetailViewer().Path());
                properties.Add(hubInfo.PreviewDetailViewer().Path() + ".CurrentFile.PreviewStatusId");
            }

            // Set in one call, once every source above has contributed its paths.
            query.DataExplicits(properties.ToArray());

            if (logInfo.Explicits().Any())
			{
                foreach (var explicitValue in logInfo.Explicits())
                {
                    query.Explicit(explicitValue);
                }
            }

            var dynamicFields = logInfo.DynamicFieldDefs();
            if (dynamicFields.Any())
			{
                foreach (var dynamicField in dynamicFields)
                {
                    // Removing the matching indicator entry lets the dynamic field definition's
                    // dynamic flag and data type win, so the loop below adds no second explicit
                    // for that path. For example, a dynamic indicator condition on Cost plus a
                    // dynamic field Cost yield one explicit, built from the field.
                    var path = dynamicField.Path();
                    if (defaultTypes.ContainsKey(path))
                    {
                        defaultTypes.Remove(path);
                    }

                    DataExplicit de = new DataExplicit().
                        Path(dynamicField.Path()).
                        IsDynamic(dynamicField.IsDynamic()).
                        DataType(dynamicField.DataType());

                    query.Explicit(de);
                }
            }

            // Dynamic indicator conditions still left after that removal each get an explicit
            // built from the condition's own path, dynamic flag and data type.
            var defaultTypeConditions = defaultTypes.Where(q => q.Value.IsDynamic()).Select(q => q.Value);
            foreach (var type in defaultTypeConditions)
			{
                DataExplicit explicitType = new DataExplicit().
                        Path(type.Path()).
                        IsDynamic(type.IsDynamic()).
                        DataType(type.DataType());

                query.Explicit(explicitType);
            }

            // Applied on both branches after every explicit is in place; the discussion processor,
            // when enabled, is added last.
            query.IncludeEmptyGroupingValues(includeEmptyGroupingValues);
            if (discussionsEnabled)
			{
                query.Processor(new DiscussionProcessor());
            }

            return query;
        }
    }
}
