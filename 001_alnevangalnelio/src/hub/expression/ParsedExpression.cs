/*
 * Holds one parsed piece of an expression, or a composite of pieces, and evaluates it against an
 * entity, a context adapter and thread-scoped contexts. The static factories set Type together
 * with the one payload property that type reads. Each Evaluate method then switches on Type.
 * EvaluateToString does most of the work: EvaluateToLong, EvaluateToDecimal, composite parts and
 * the PathVariable entity lookup all go through it. Variables, path variables and app settings are
 * read from ThreadContext values, so those must be set up on the calling thread before evaluation.
 * Without them, variable cases give empty text or null, and setting cases throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using alnevan.galnelio.domain;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.entityevents;
using alnevan.galnelio.hub.file;
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.threading;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.hub.expression
{
    public class ParsedExpression
    {
        /// <summary>
        /// Turns attribute paths, dates and date-times into text. It is never null, because the
        /// constructor falls back to new AttributeFormatter(false).
        /// </summary>
        private readonly AttributeFormatter _attributeFormatter;

        /// <summary>
        /// Keywords compared by exact, case-sensitive equality against Contact, StringValue or
        /// Company, so a Contact of "Current" matches none of them. COMPANYID is also used in the
        /// Domain switch, where Text is lowercased first, so there any casing of companyid matches.
        /// </summary>
        private const string CURRENT = "current";
        private const string USERCURRENT = "usercurrent";
        private const string CURRENTID = "currentid";
        private const string COMPANY = "company";
        private const string COMPANYID = "companyid";
        private const string CURRENTTICKS = "currentticks";

        // Approval Document Expression Tokens
        private const string FILENAME = "fileName";
        /// <summary>
        /// Together with fileName, these select which property of the approval document file
        /// EvaluateToString returns. The match against ApprovalDocument is exact and
        /// case-sensitive, and any other value leaves the output empty.
        /// </summary>
        private const string FILESIZEBYTES = "fileSizeBytes";
        private const string FILECONTENTBASE64 = "fileContentBase64";

        // The File API has a payload size (Base64 encoded, incl. other payload) limit of 30M. 25,600,000 will come in under 
        //  that size, it is a round number, and it is 80% of 32,000,000 for those that want to relate it back to older limits, or what powers of 2 might have been 
        //  used had bandwith considerations been excluded.  
        private const Int32 MAXFILESIZEBASE64 = 25600000;

        /// <summary>
        /// Chooses the branch taken by every Evaluate method. It is set by the factory methods
        /// below, together with the payload property that branch reads.
        /// </summary>
        public ParsedExpressionType Type { get; protected set; }
        public string StringValue { get; protected set; }
        public DateTime DateTimeValue { get; protected set; }
        public string Path { get; protected set; }
        public string PathVariable { get; protected set; }
        public string Variable { get; protected set; }
        public string Contact { get; protected set; }
        public string Company { get; protected set; }
        public string Text { get; protected set; }
        public string ApprovalDocument { get; protected set; }
        public string Token { get; protected set; }
        /// <summary>
        /// Prefix, Suffix and DefaultValue can be set after creation and only affect
        /// EvaluateToString. Prefix and Suffix wrap either a non-empty result or the default, and
        /// are left out when both are empty.
        /// </summary>
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public string DefaultValue { get; set; }
        /// <summary>
        /// Child expressions of a Composite, evaluated in order and concatenated; the sequence is
        /// enumerated again on every evaluation.
        /// </summary>
        public IEnumerable<ParsedExpression> Parts { get; protected set; }

        /// <summary>
        /// Resolves the expression to entities and, when a condition is given, keeps only the
        /// matching ones. The result is an empty array rather than null when the type is not
        /// handled, entityData is missing or nothing resolves.
        /// </summary>
        public EntityData[] EvaluateToEntity(IParsedExpressionContextAdapter context, EntityData entityData, Condition condition = null)
        {
            EntityData[] entities = null;

            // Only Contact "current" and Domain "company" are handled; any other Contact or Text
            // value falls through to the empty result.
            if (Type == ParsedExpressionType.Contact)
            {
                if (Contact == CURRENT)
                {
                    // The query names the contact entity def with a single id in its range, so
                    // only the current contact can be asked for.
                    long contactId = context.GetContactEntityId();
                    var query = new Query()
                        .EntityDef("alnevan_PeopleManager.alnevan_Contact")
                        .EntityRange(new long[] { contactId });

                    entities = context.Query(query);
                }
            }
            else if (Type == ParsedExpressionType.Domain)
            {
                if(Text == COMPANY)
                {
                    entities = new EntityData[] { context.GetDomainCompanyEntityData() };
                }
            }
            else if (Type == ParsedExpressionType.Path)
            {
                // Path and PathVariable need the source entity to resolve from; a null entityData
                // leaves entities null, which gives the empty array below.
                if (entityData != null)
                {
                    entities = entityData.ResolveEntities(Path).ToArray();
                }
            }

            else if (Type == ParsedExpressionType.PathVariable)
            {
                if (entityData != null)
                {
                    var path = EvaluateToString(context, entityData);
                    entities = entityData.ResolveEntities(path).ToArray();
                }
            }
            else if (Type == ParsedExpressionType.Variable)
            {
                // Null when no VariableContext is set on this thread; the null check below turns
                // that into an empty array.
                entities = ThreadContext<VariableContext>.Current?.ResolveToEntity(Variable);
            }
            else if (Type == ParsedExpressionType.EventSource)
            {
                // Wraps entityData as it is, so a null entityData gives a one-element array
                // holding null.
                entities = new EntityData[] { entityData };
            }

            if (entities != null)
            {
                // A new ConditionEvaluator is built for each entity, and only entities for which
                // Evaluate returns true are kept, in input order. Without a condition, the
                // resolved array is returned unfiltered.
                if (condition != null)
                {
                    var list = new List<EntityData>();
                    foreach (var entity in entities)
                    {
                        ConditionEvaluator conditionEvaluator = new ConditionEvaluator(entity);
                        if (conditionEvaluator.Evaluate(condition))
                        {
                            list.Add(entity);
                        }
                    }

                    return list.ToArray();
                }

                return entities;
            }

            return new EntityData[0];
        }

        /// <summary>
        /// Metadata counterpart of EvaluateToEntity. Contact and Domain resolve nothing here and
        /// give an empty array. In the Path branch, conditions are checked against each resolved
        /// item's EntityData.
        /// </summary>
        public EntityDataMetadata[] EvaluateToEntityDataModificationMetadata(IParsedExpressionContextAdapter context, EntityDataMetadata metadata, Condition condition = null)
        {
            if (Type == ParsedExpressionType.Contact)
            {
                if (Contact == CURRENT)
                {
                    return new EntityDataMetadata[0];
                }
            }
            else if (Type == ParsedExpressionType.Path)
            {
                if (metadata != null)
                {
                    var metadatas = metadata.ResolveEntities(Path);
                    if (condition != null)
                    {
                        var list = new List<EntityDataMetadata>();
                        foreach (var resolvedMetadata in metadatas)
                        {
                            ConditionEvaluator conditionEvaluator = new ConditionEvaluator(resolvedMetadata.EntityData);
                            if (conditionEvaluator.Evaluate(condition))
                            {
                                list.Add(resolvedMetadata);
                            }
                        }

                        return list.ToArray();
                    }

                    return metadatas.ToArray();
                }
            }
            else if (Type == ParsedExpressionType.PathVariable)
            {
                if (metadata != null)
                {
                    var path = EvaluateToString(context, metadata.EntityData);
                    return metadata.ResolveEntities(path).ToArray();
                }
            }
            else if (Type == ParsedExpressionType.Variable)
            {
                // Unlike the other branches, this can return null, when no VariableContext is set
                // on this thread.
                return ThreadContext<VariableContext>.Current?.ResolveToEntityDataMetadata(Variable);
            }
            else if (Type == ParsedExpressionType.EventSource)
            {
                // Wraps the given metadata unchanged, null included.
                return new EntityDataMetadata[] { metadata };
            }

            return new EntityDataMetadata[0];
        }

        /// <summary>
        /// Uses the provider's EntityDatas; the Path branches read only the first of them.
        /// </summary>
        public DateTime? EvaluateToDateTime(IParsedExpressionEntityDataProvider provider)
        {
            return EvaluateToDateTime(provider.EntityDatas);
        }
        /// <summary>
        /// For the DateTime type, "current" gives DateTime.UtcNow and every other value throws
        /// NotSupportedException, "usercurrent" included. For Variable, the variable text is parsed
        /// with DateTime.TryParse in the current culture, and a failed parse gives null. For Path
        /// and PathVariable, the member named by the last path segment is read from the first
        /// resolved entity. All other types give null.
        /// </summary>
        public DateTime? EvaluateToDateTime(EntityData[] entityDatas)
        {
            var entityData = entityDatas?.FirstOrDefault();
            if (Type == ParsedExpressionType.DateTime)
            {
                if (StringValue == CURRENT)
                {
                    return DateTime.UtcNow;
                }

                throw new NotSupportedException();
            }

            if (Type == ParsedExpressionType.Variable)
            {
                // A missing context or variable becomes an empty string, which TryParse rejects,
                // so the result is null.
                var value = ThreadContext<VariableContext>.Current?.ResolveToString(Variable) ?? String.Empty;
                if(DateTime.TryParse(value, out var dateTime))
                {
                    return dateTime;
                }

                return null;
            }

            DateTime? dateTimeValue = null;
            if (Type == ParsedExpressionType.Path)
            {
                // The callback given to Resolve assigns the captured dateTimeValue. It stays null
                // when nothing resolves, when entityDatas is null or empty, or when the member is
                // empty on the first resolved entity.
                if (entityDatas != null && entityDatas.Count() > 0)
                {
                    entityData.Resolve(Path, resolved =>
                    {
                        if (resolved.Any())
                        {
                            // The member name is the last segment of Path as split by
                            // ObjectNameHelper, while the full Path picks the entities to read it
                            // from.
                            var member = ObjectNameHelper.GetLastSegment(Path);
                            dateTimeValue = resolved.FirstOrDefault().IsEmpty(member)
                                ? (DateTime?)null
                                : resolved.FirstOrDefault().DateTime(member);
                        }
                    },true,null,true);
                }
                return dateTimeValue;
            }

            if (Type == ParsedExpressionType.PathVariable)
            {
                if (entityDatas != null && entityDatas.Count() > 0)
                {
                    // Here the variable's value itself is the path, and its last segment again
                    // names the member. An unset variable or a missing context gives an empty
                    // path.
                    var path = ThreadContext<VariableContext>.Current?.ResolveToString(PathVariable) ?? String.Empty;
                    entityData.Resolve(path, resolved =>
                    {
                        if (resolved.Any())
                        {
                            var member = ObjectNameHelper.GetLastSegment(path);
                            dateTimeValue = resolved.FirstOrDefault().IsEmpty(member)
                                ? (DateTime?)null
                                : resolved.FirstOrDefault().DateTime(member);
                        }
                    }, true, null, true);
                }
                return dateTimeValue;
            }

            return null;
        }

        /// <summary>
        /// Only Path is supported; any other type throws NotImplementedException. When defaultValue
        /// is given, the lookup goes through BooleanOrDefault with that value; otherwise it goes
        /// through Boolean.
        /// </summary>
        public Boolean EvaluateToBoolean(EntityData entityData, Boolean? defaultValue = default(Boolean?))
        {
            if (Type == ParsedExpressionType.Path)
            {
                if (defaultValue.HasValue)
                {
                    return entityData.BooleanOrDefault(Path, defaultValue.Value);
                }
                return entityData.Boolean(Path);
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Parses the full EvaluateToString text, Prefix and Suffix included, with Int64.TryParse.
        /// Empty text or a failed parse gives 0, because TryParse sets value to 0 on failure.
        /// Example: "42" gives 42, but a Prefix of "#" turns it into "#42", which gives 0.
        /// </summary>
        public Int64 EvaluateToLong(IParsedExpressionContextAdapter context, EntityData entityData)
        {
            var value = (Int64)0;
            var output = EvaluateToString(context, entityData);
            if (!String.IsNullOrEmpty(output))
            {
                Int64.TryParse(output, out value);
            }
            return value;
        }
        
        /// <summary>
        /// Same rules with Decimal.TryParse, which uses the current culture, so the accepted
        /// decimal separator depends on it. A failed parse gives 0.
        /// </summary>
        public Decimal EvaluateToDecimal(IParsedExpressionContextAdapter context, EntityData entityData)
        {
            var value = (decimal)0;
            var output = EvaluateToString(context, entityData);
            if (!String.IsNullOrEmpty(output))
            {
                Decimal.TryParse(output, out value);
            }
            return value;
        }

        /// <summary>
        /// Only Variable expressions can be read as a dictionary or a list; other types throw
        /// NotSupportedException. When no VariableContext is set on this thread, the result is
        /// null.
        /// </summary>
        public DictionaryValueDictionaryEntry EvaluateToDictionary(EntityData entityData)
        {
            if (Type != ParsedExpressionType.Variable)
            {
                throw new NotSupportedException($"{Type} is not supported for JSON evaluation");
            }

            return ThreadContext<VariableContext>.Current?.ResolveToDictionary(Variable);
        }
        public ListValueDictionaryEntry EvaluateToList(EntityData entityData)
        {
            if (Type != ParsedExpressionType.Variable)
            {
                throw new NotSupportedException($"{Type} is not supported for JSON evaluation");
            }

            return ThreadContext<VariableContext>.Current?.ResolveToList(Variable);
        }
        /// <summary>
        /// False for every type except Variable, and also false for Variable when no
        /// VariableContext is set.
        /// </summary>
        public Boolean IsDictionary()
        {
            if (Type == ParsedExpressionType.Variable)
            {
                return ThreadContext<VariableContext>.Current?.IsDictionary(Variable) ?? false;
            }

            return false;
  
        }
        public Boolean IsList()
        {
            if (Type == ParsedExpressionType.Variable)
            {
                return ThreadContext<VariableContext>.Current?.IsList(Variable) ?? false;    
            }
            return false;
        }

        /// <summary>
        /// Composite parts are each evaluated to plain strings and passed through
        /// RichTextHelper.TryExtractEmbeddedRtf. Its out value is appended whatever the call
        /// returns, and the joined text is wrapped by CreateHtmlGenerationTag. Variable and Path
        /// give the same raw text as EvaluateToString, but with no Prefix, Suffix or DefaultValue
        /// applied at this level. Any other type gives an empty string.
        /// </summary>
        public string EvaluateToRichText(IParsedExpressionContextAdapter context, EntityData entityData)
        {
            string output = String.Empty;
            switch (Type)
            {
                case ParsedExpressionType.Composite:
                    var builder = new StringBuilder();
                    foreach (var part in Parts)
                    {
                        string richTextValue = "";
                        RichTextHelper.TryExtractEmbeddedRtf(
                            part.EvaluateToString(context, entityData), out richTextValue);
                        builder.Append(richTextValue);
                    }

                    output = RichTextHelper.CreateHtmlGenerationTag(builder.ToString());
                    break;

                case ParsedExpressionType.Variable:
                    output = ThreadContext<VariableContext>.Current?.ResolveToString(Variable) ?? String.Empty;
                    break;
#pragma warning disable CS0612 // Type or member is obsolete
                case ParsedExpressionType.Path:
#pragma warning restore CS0612 // Type or member is obsolete
                    output = _attributeFormatter.AttributeToString(entityData, Path);
                    break;
            }

            return output;
        }

        /// <summary>
        /// Each type first produces raw text, and then Prefix, Suffix and DefaultValue are applied
        /// at the end. Unknown keyword values mostly leave the text empty. DateTime and Date
        /// instead throw NotSupportedException for unknown values, and any type not listed, such as
        /// EventSource, throws NotImplementedException.
        /// </summary>
        public string EvaluateToString(IParsedExpressionContextAdapter context, EntityData entityData)
        {
            var output = String.Empty;
            switch (Type)
            {
                // Each part applies its own Prefix, Suffix and default before concatenation, and
                // the composite then applies its own around the whole. Example: parts "A" and "B",
                // where B has Prefix "-", give "A-B".
                case ParsedExpressionType.Composite:
                    var builder = new StringBuilder();
                    foreach (var part in Parts)
                    {
                        builder.Append(part.EvaluateToString(context, entityData));
                    }

                    output = builder.ToString();
                    break;

                case ParsedExpressionType.String:
                    output = StringValue;
                    break;
#pragma warning disable CS0612 // Type or member is obsolete
                case ParsedExpressionType.Path:
#pragma warning restore CS0612 // Type or member is obsolete
                    output = _attributeFormatter.AttributeToString(entityData, Path);
                    break;
                case ParsedExpressionType.PathVariable:
                    {
                        // The variable's value is used as the attribute path. A missing context or
                        // variable gives an empty path, and formatting that is left to
                        // AttributeFormatter.
                        var path = ThreadContext<VariableContext>.Current?.ResolveToString(PathVariable) ?? String.Empty;
                        output = _attributeFormatter.AttributeToString(entityData, path);
                        break;
                    }
                case ParsedExpressionType.Variable:
                    output = ThreadContext<VariableContext>.Current?.ResolveToString(Variable) ?? String.Empty;
                    break;
                case ParsedExpressionType.DateTime:
                    // "current" formats DateTime.UtcNow and "usercurrent" formats the account's
                    // current time from the context, both with an empty format string.
                    // "currentticks" gives UtcNow.Ticks, the count of 100-nanosecond intervals, as
                    // plain digits.
                    if (StringValue == CURRENT)
                    {
                        output = _attributeFormatter.DateTimeToString(DateTime.UtcNow, String.Empty);
                    }
                    else if (StringValue == USERCURRENT)
                    {
                        var date = context.GetCurrentDateTimeForAccount();
                        output = _attributeFormatter.DateTimeToString(date, String.Empty);
                    }
                    else if (StringValue == CURRENTTICKS)
                    {
                        var currentTicks = DateTime.UtcNow.Ticks;
                        output = currentTicks.ToString();
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }

                    break;
                // Date supports only "current" and "usercurrent"; "currentticks" and any other
                // value throw NotSupportedException.
                case ParsedExpressionType.Date:
                    if (StringValue == CURRENT)
                    {
                        output = _attributeFormatter.DateToString(DateTime.UtcNow, String.Empty);
                    }
                    else if (StringValue == USERCURRENT)
                    {
                        var date = context.GetCurrentDateTimeForAccount();
                        output = _attributeFormatter.DateToString(date, String.Empty);
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }

                    break;
                case ParsedExpressionType.Company:
                    // Only "currentid" is handled. Any other Company value leaves the output
                    // empty, so DefaultValue applies if one is set.
                    if (Company == CURRENTID)
                    {
                        var companyId = context.GetAccountCompanyEntityData().Id();
                        output = companyId.ToString();
                    }

                    break;
                case ParsedExpressionType.Contact:
                    // "current" fetches the contact with implicits disabled and returns its
                    // ShortLabel, or empty text when the query finds nothing. "currentid" returns
                    // the contact id, and "currentemail" returns the context's Username. Matching
                    // is case-sensitive.
                    if (Contact == CURRENT)
                    {
                        var contactId = context.GetContactEntityId();
                        var query = new Query()
                            .EntityDef("alnevan_PeopleManager.alnevan_Contact")
                            .EntityRange(new long[] { contactId })
                            .ImplicitsDisabled(true);

                        var contact = context.Query(query).FirstOrDefault();
                        if (contact != null)
                        {
                            output = contact.String("ShortLabel");
                        }
                    }
                    else if (Contact == CURRENTID)
                    {
                        var contactId = context.GetContactEntityId();
                        output = contactId.ToString();
                    }
                    else if (Contact == "currentemail")
                    {
                        output = context.Username.ToString();
                    }

                    break;
                case ParsedExpressionType.Text:
                    if (Text == "newline")
                    {
                        output = Environment.NewLine;
                    }
                    break;
                // Text is lowercased, so these keys match in any casing. A context that throws
                // NotImplementedException leaves the output empty instead of failing the
                // evaluation. Any other exception still propagates.
                case ParsedExpressionType.Domain:

                    /*
                      * The domain expression will only work when the calculation was invoked from the push to domain command.  The command is the only thing that will set this value retrieved by the GetDomainId from the context.
                      * If these expressions are used outside of the context of the push to domain command then you do not want them to force an error (i.e. use try catch ).
                      */
                    try
                    {
                        switch (Text?.ToLower())
                        {
                            //domain id
                            case COMPANYID:
                                {
                                    var domainCompanyId = context.GetDomainCompanyEntityData().Id();
                                    output = domainCompanyId.ToString();
                                    break;
                                }

                            //domain key
                            case "key":
                                output = context.DomainKey;
                                break;

                            case "code":
                                output = DomainCodeHelper.CreateDomainCode(context.DomainKey, context.DomainId);
                                break;

                            case "serviceuri":
                                output = context.GetDomainServiceUri();
                                break;
                        }
                    }
                    catch (NotImplementedException)
                    {
                        // The expected context in some unit tests won't currently support the retrieval of
                        // the DomainCompanyEntityData. It should just be a no op.
                    }

                    break;

                case ParsedExpressionType.Setting:
                    {
                        // Settings need a ResolveAppSettingValueContext on this thread. Without
                        // one, evaluation fails with NotImplementedException rather than giving
                        // empty text.
                        var partitionScopeContext = ThreadContext<ResolveAppSettingValueContext>.Current;
                        if (partitionScopeContext == null)
                        {
                            throw new NotImplementedException("App Setting Context not present");
                        }

                        // Text is split into an app name and an object name by ObjectNameHelper,
                        // and the value is looked up at PartitionScope.Partition.
                        var appName    = ObjectNameHelper.GetAppNameFromRefValue(Text);
                        var objectName = ObjectNameHelper.GetObjectNameFromRefValue(Text);

                        //it is not an error if the setting is not present. we will just set the output to empty, and not set the type, leaving it None.
                        partitionScopeContext.ResolveAppSettingValue(appName, objectName, out output, out var type, PartitionScope.Partition);
                        break;
                    }

                case ParsedExpressionType.CostSetting:
                    {
                        // Same thread requirement as Setting, but here the whole Text is passed as
                        // the cost project setting name, without splitting.
                        var partitionScopeContext = ThreadContext<ResolveAppSettingValueContext>.Current;
                        if (partitionScopeContext == null)
                        {
                            throw new NotImplementedException("App Setting Context not present");
                        }

                        partitionScopeContext.ResolveCostProjectSettingValue(Text, out output, out var type);
                        break;
                    }
                case ParsedExpressionType.Partition:
                    // Only "id" is handled; it reads the partition id from entityData, so
                    // entityData must not be null for this value.
                    if (StringValue == "id")
                    {
                        var partitionId = entityData.PartitionId();
                        output = partitionId.ToString();
                    }

                    break;
                case ParsedExpressionType.View:
                    // These keys are case-sensitive, unlike the lowercased keys in the Context and
                    // Environment switches.
                    switch (StringValue)
                    {
                        case "partitionId":
                            {
                                var partitionId = context.GetViewPartitionId();
                                output = partitionId.ToString();
                                break;
                            }

                        case "domainPartitionId":
                            {
                                var partitionId = context.GetViewDomainPartitionId();
                                output = partitionId.ToString();
                                break;
                            }
                    }

                    break;
                case ParsedExpressionType.Context:
                {
                    // "ispartitionhosted" gives the boolean's ToString, that is "True" or "False".
                    switch (Text?.ToLower())
                    {
                        case "domainpartitionid":
                        {
                            var domainPartitionId = context.DomainPartitionId;
                            output = domainPartitionId.ToString();
                            break;
                        }
                        case "ispartitionhosted":
                        {
                            output = context.IsPartitionHosted.ToString();
                            break;
                        }
                    }
                    break;
                }
                case ParsedExpressionType.Environment:
                    if (Text?.ToLower() == "name")
                    {
                        output = context.GetEnvironmentName();
                    }

                    break;
                case ParsedExpressionType.ApprovalDocument:
                    {
                        // Finds the first outward reference whose ReferenceType is
                        // ApprovalCompositeDocument, then its SourceFile entity, then the file
                        // info built from it. A miss at any step leaves the output empty.
                        var documentRef = entityData.Entities("OutwardReferences").FirstOrDefault(reference =>
                            reference.String("ReferenceType") == "ApprovalCompositeDocument");

                        if (documentRef != null)
                        {
                            var documentcomposite = documentRef.Entity("SourceFile");
                            if (documentcomposite != null)
                            {
                                var fileInfo = FileHelper.CreateSourceFileFromEntityData(documentcomposite);
                                if (fileInfo != null)
                                {
                                    switch (ApprovalDocument)
                                    {
                                        case FILENAME:
                                            output = fileInfo.FileName;
                                            break;

                                        case FILESIZEBYTES:
                                            output = fileInfo.Size.ToString();
                                            break;

                                        case FILECONTENTBASE64:
                                            // Content is only loaded when its Base64 length fits
                                            // MAXFILESIZEBASE64, counting four characters per
                                            // started group of three bytes. Example: 19,200,000
                                            // bytes make 6,400,000 groups, exactly 25,600,000
                                            // characters, which passes. One byte more gives
                                            // 25,600,004 characters, and the output stays empty.
                                            // Null or empty content also leaves it empty.
                                            if(((fileInfo.Size + 2) / 3) * 4 <= MAXFILESIZEBASE64)
                                            {
                                                var fileContent = context.GetFileContentByGuid(fileInfo.Guid);
                                                if (fileContent != null && fileContent.Length != 0)
                                                {
                                                    output = Convert.ToBase64String(fileContent);
                                                }
                                            }

                                            break;
                                    }
                                }
                            }
                        }

                        break;
                    }

                case ParsedExpressionType.Entity:
                    // Only the value "EntityDef" is handled; it returns entityData.EntityDef().
                    // Other values give empty output.
                    if (StringValue == "EntityDef")
                    {
                        output = entityData.EntityDef();
                    }

                    break;

                // Types with no string form in this switch, such as EventSource, end up at this
                // throw.
                default:
                    throw new NotImplementedException();
            }

            // Example: Prefix "(" and Suffix ")" turn "5" into "(5)". With empty output and
            // DefaultValue "0", the result is "(0)". With DefaultValue null, it stays empty and no
            // prefix or suffix is added. An empty but non-null DefaultValue still yields Prefix
            // plus Suffix.
            if (!string.IsNullOrEmpty(output))
            {
                output = Prefix + output + Suffix;
            }
            else if (DefaultValue != null)
            {
                output = Prefix + DefaultValue + Suffix;
            }

            return output;
        }

        /// <summary>
        /// Each factory sets Type and its payload through the private constructor, and a null
        /// formatter becomes the default formatter. The Domain and Context factories take no token.
        /// </summary>
        public static ParsedExpression Create(IEnumerable<ParsedExpression> parts, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.Composite, Parts = parts };
        }
        public static ParsedExpression CreateSource(AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.EventSource };
        }
        public static ParsedExpression CreateString(string value, string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.String, StringValue = value, Token = token };
        }
        public static ParsedExpression CreateDate(string value, string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.Date, StringValue = value, Token = token };
        }
        public static ParsedExpression CreateDateTime(string value, string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.DateTime, StringValue = value, Token = token };
        }
        public static ParsedExpression CreatePath(string path, string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.Path, Path = path, Token = token };
        }
        public static ParsedExpression CreatePathVariable(string pathVariable, string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.PathVariable, PathVariable = pathVariable, Token = token };
        }

        public static ParsedExpression CreateVariable(string variable,string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.Variable, Variable = variable, Token = token };
        }

        public static ParsedExpression CreateContact(string contact, string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.Contact, Contact = contact, Token = token };
        }
        public static ParsedExpression CreateCompany(string company, string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.Company, Company = company, Token = token };
        }
        public static ParsedExpression CreateText(string text, string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.Text, Text = text, Token = token };
        }
        public static ParsedExpression CreateSetting(string setting, string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.Setting, Text = setting, Token = token };
        }

        public static ParsedExpression CreateDomain(string domain, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.Domain, Text = domain};
        }
        public static ParsedExpression CreatePartition(string value, string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.Partition, StringValue = value, Token = token };
        }
        public static ParsedExpression CreateCostSetting(string setting, string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.CostSetting, Text = setting, Token = token };
        }

        public static ParsedExpression CreateViewSetting(string value, string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.View, StringValue = value, Token = token };
        }

        public static ParsedExpression CreateContext(string context, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.Context, Text = context};
        }

        public static ParsedExpression CreateApprovalDocument(string approvalDocument, string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.ApprovalDocument, ApprovalDocument = approvalDocument, Token = token };
        }

        public static ParsedExpression CreateEntity(string value, string token, AttributeFormatter attributeFormatter = null)
        {
            return new ParsedExpression(attributeFormatter) { Type = ParsedExpressionType.Entity, Token = token, StringValue = value };
        }

        /// <summary>
        /// Private, so instances are made through the static factories; a null formatter is
        /// replaced by new AttributeFormatter(false).
        /// </summary>
        ParsedExpression(AttributeFormatter attributeFormatter = null)
        {
            _attributeFormatter = attributeFormatter ?? new AttributeFormatter(false);
        }
    }
}
