/*
 * Collects the token names used in templates as string constants and builds a catalogue of sample
 * token strings grouped by kind. AllTokens joins eight private arrays of pairs into one list on
 * first access and returns that same list afterwards. In each pair, the first item is the token
 * name and the second is sample text showing the token with typical parameters. Tokenify wraps a
 * bare name in square brackets.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.token
{
    public static class Tokens
    {
        /// <summary>
        /// Most constants hold their own name as text. The exceptions are the uppercase logical
        /// operators and conditional keywords, the brace characters under OpenParen and CloseParen,
        /// and the one-character values of LineBreakCleanup and WordNewLine.
        /// </summary>
        public const string Date = "Date";
        public const string Attribute = "Attribute";
        public const string AttributeList = "AttributeList";
        public const string FullName = "FullName";
        public const string Currency = "Currency";
        public const string Number = "Number";
        
        public const string Boolean = "Boolean";
        public const string Parameter = "Parameter";
        public const string Resolve = "Resolve";
        public const string Variable = "Variable";
        public const string RichText = "RichText";
        public const string DesignReviewFilesByStatus = "DesignReviewFilesByStatus";
        
        public const string OpenParen = "{";
        public const string CloseParen = "}";
        public const string LogicalAnd = "AND";
        public const string LogicalOr = "OR";

        public const string DocumentLink = "DocumentLink";
        public const string NavigateLink = "NavigateLink";
        public const string NavigateFullLink = "NavigateFullLink";
        public const string EntityHyperlink = "EntityHyperlink";

        public const string PartitionPath = "PartitionPath";
        public const string DomainPartitionPath = "DomainPartitionPath";
        public const string DomainPartitionName = "DomainPartitionName";
        public const string DomainPartitionListName = "DomainPartitionListName";
        public const string DomainPartitionPathListName = "DomainPartitionPathListName";
        public const string DomainPartitionLabel = "DomainPartitionLabel";
        public const string PartitionTimeZoneAbbreviated = "PartitionTimeZoneAbbreviated";
        public const string PartitionTimeZoneLong = "PartitionTimeZoneLong";
        public const string PartitionTimeZoneShort = "PartitionTimeZoneShort";
        public const string ReportModifiedTimeStamp = "ReportModifiedTimeStamp";
        public const string DomainLabel = "DomainLabel";
        public const string DomainTimeZoneAbbreviated = "DomainTimeZoneAbbreviated";
        public const string DomainTimeZoneLong = "DomainTimeZoneLong";
        public const string DomainTimeZoneShort = "DomainTimeZoneShort";
        public const string CompanyLogo = "CompanyLogo";
        public const string ProjectLogo = "ProjectLogo";

        public const string Signature = "Signature";
        public const string DocuSign = "DocuSign";
        public const string Media = "Media";
        public const string EmbeddedWorksheet = "EmbeddedWorksheet";
        
        public const string ShareUserName = "ShareUserName";
        public const string StartList = "StartList";
        public const string EndList = "EndList";

        public const string StartContentHeaderTemplate = "StartContentHeaderTemplate";
        public const string EndContentHeaderTemplate = "EndContentHeaderTemplate";
        public const string StartContentTemplate = "StartContentTemplate";
        public const string EndContentTemplate = "EndContentTemplate";
        public const string StartEmptyTemplate = "StartEmptyTemplate";
        public const string EndEmptyTemplate = "EndEmptyTemplate";

        public const string StartTable = "StartTable";
        public const string EndTable = "EndTable";
        public const string TableGroupTotalRow = "TableGroupTotalRow";
        public const string TableTotalRow = "TableTotalRow";
        public const string UserCompanyName = "UserCompanyName";
        public const string UserFullName = "UserFullName";
        public const string UserName = "UserName";
        public const string UserPhoneNumber = "UserPhoneNumber";
        public const string UserTitle = "UserTitle";

        public const string CurrentTimeZoneAbbreviated = "CurrentTimeZoneAbbreviated";
        public const string CurrentTimeZoneLong = "CurrentTimeZoneLong";
        public const string CurrentTimeZoneShort = "CurrentTimeZoneShort";
        public const string CurrentTime = "CurrentTime";


        /// <summary>
        /// Step keeps its own name; the six conditional markers after it come in start and end
        /// pairs.
        /// </summary>
        public const string Step = "Step";
        public const string If = "IF";
        public const string EndIf = "ENDIF";
        public const string Then = "THEN";
        public const string EndThen = "ENDTHEN";
        public const string Else = "ELSE";
        public const string EndElse = "ENDELSE";

        public const string LineBreakCleanup = "?";
        /// <summary>
        /// Holds the single character U+000B (vertical tab), not a newline sequence.
        /// </summary>
        public const string WordNewLine = "\u000B";

        public const string TemplateTable = "TemplateTable";
        public const string TemplateList = "TemplateList";
        /// <summary>
        /// Builds the combined list lazily on the first read. The eight arrays are appended in a
        /// fixed order (common, date, currency, number, boolean, table, list, part), giving
        /// 32+5+2+3+2+2+8+2 = 56 entries.
        /// </summary>
        public static List<Tuple<string, string>> AllTokens
        {
            get
            {
                if(_allTokens == null)
                {
                    lock (_allTokensLock)
                    {
                        // The list is filled in a local variable and only then stored in
                        // _allTokens, so the field goes from null straight to a complete list.
                        var allTokens = new List<Tuple<string, string>>();
                        allTokens.AddRange(_commonTokens);
                        allTokens.AddRange(_dateTokens);
                        allTokens.AddRange(_currencyTokens);
                        allTokens.AddRange(_numberTokens);
                        allTokens.AddRange(_booleanTokens);
                        allTokens.AddRange(_tableTokens);
                        allTokens.AddRange(_listTokens);
                        allTokens.AddRange(_partTokens);
                        _allTokens = allTokens;
                    }
                }

                // Every caller receives the same List instance, so adding to or removing from it
                // changes the catalogue for every later reader.
                return _allTokens;
            }
        }

        /// <summary>
        /// Static initializers run before a static field is first used, so this lock object and the
        /// arrays below exist before AllTokens first reads them.
        /// </summary>
        private static readonly object _allTokensLock = new object(); //use an object for thread safety with locks
        /// <summary>
        /// Item1 is not a unique key: DocuSign appears five times and Signature six, each with a
        /// different parameter set, so a lookup by name must expect several matches. Values such as
        /// Height=60 on the logo entries are only part of the sample text and are not parsed here.
        /// </summary>
        private static Tuple<string, string>[] _commonTokens = new Tuple<string, string>[]
        {
        new Tuple<string, string>("DomainPartitionPath", "DomainPartitionPath"),
        new Tuple<string, string>("DomainPartitionName", "DomainPartitionName"),
        new Tuple<string, string>("DomainPartitionListName", "DomainPartitionListName"),
        new Tuple<string, string>("DomainPartitionPathListName", "DomainPartitionPathListName"),
        new Tuple<string, string>("DomainPartitionLabel", "DomainPartitionLabel"),
        new Tuple<string, string>("DomainLabel", "DomainLabel"),
        new Tuple<string, string>("DomainTimeZoneAbbreviated", "DomainTimeZoneAbbreviated"),
        new Tuple<string, string>("DomainTimeZoneLong", "DomainTimeZoneLong"),
        new Tuple<string, string>("DomainTimeZoneShort", "DomainTimeZoneShort"),
        new Tuple<string, string>("PartitionTimeZoneAbbreviated", "PartitionTimeZoneAbbreviated"),
        new Tuple<string, string>("PartitionTimeZoneLong", "PartitionTimeZoneLong"),
        new Tuple<string, string>("PartitionTimeZoneShort", "PartitionTimeZoneShort"),
        new Tuple<string, string>("CurrentTimeZoneAbbreviated", "CurrentTimeZoneAbbreviated"),
        new Tuple<string, string>("CurrentTimeZoneLong", "CurrentTimeZoneLong"),
        new Tuple<string, string>("CurrentTimeZoneShort", "CurrentTimeZoneShort"),
        new Tuple<string, string>("CurrentTime", "CurrentTime"),
        new Tuple<string, string>("CompanyLogo", "CompanyLogo(Height=60,Width=60)"),
        new Tuple<string, string>("ProjectLogo", "ProjectLogo(Height=60,Width=60)"),            
        new Tuple<string, string>("Signature", "Signature(Attribute=<attributepath>,PreSignatureTextPosition=Default,PostSignatureTextPosition=Default)"),
        new Tuple<string, string>("ReportModifiedTimeStamp", "ReportModifiedTimeStamp"),
        new Tuple<string, string>("UserName", "UserName"),
        new Tuple<string, string>("DocuSign", "DocuSign(SignatureIndex=<index>)"),
        new Tuple<string, string>("DocuSign", "DocuSign(DateIndex=<index>)"),
        new Tuple<string, string>("DocuSign", "DocuSign(InitialIndex=<index>)"),
        new Tuple<string, string>("DocuSign", "DocuSign(CheckBoxIndex=<index>,Required=false,Locked=false)"),
        new Tuple<string, string>("DocuSign", "DocuSign(TextboxIndex=<index>,Width=200,Required=true,Locked=false)"),
        new Tuple<string, string>("Signature", "Signature(SignatureIndex=<index>)"),
        new Tuple<string, string>("Signature", "Signature(DateIndex=<index>)"),
        new Tuple<string, string>("Signature", "Signature(InitialIndex=<index>)"),
        new Tuple<string, string>("Signature", "Signature(CheckBoxIndex=<index>,Required=false,Locked=false)"),
        new Tuple<string, string>("Signature", "Signature(TextboxIndex=<index>),Width=200,Required=true,Locked=false"),
        new Tuple<string, string>("EntityHyperlink", "EntityHyperlink(Label=<link text>)")

    };

        /// <summary>
        /// Holds five samples for the Date token, from an offset alone to an attribute source with
        /// a custom format. The doubled quotes in the verbatim string become single quote
        /// characters, so the last entry's text contains Format="MMMM d, yyyy".
        /// </summary>
        private static Tuple<string, string>[] _dateTokens = new Tuple<string, string>[]
        {
        new Tuple<string, string>("Date", "Date(Offset=1)"),
        new Tuple<string, string>("Date", "Date(Source=Current)"),
        new Tuple<string, string>("Date", "Date(Source=Current,Offset=1)"),
        new Tuple<string, string>("Date", "Date(Source=Attribute,Path=<attributepath>)"),
        new Tuple<string, string>("Date", @"Date(Source=Attribute,Path=<attributepath>,Format=""MMMM d, yyyy"")")
    };

        /// <summary>
        /// Currency samples: a literal value, or a value read from an attribute path.
        /// </summary>
        private static Tuple<string, string>[] _currencyTokens = new Tuple<string, string>[]
        {
        new Tuple<string, string>("Currency", "Currency(Value=100.0)"),
        new Tuple<string, string>("Currency", "Currency(Source=Attribute,Path=<attributepath>)")
    };

        /// <summary>
        /// The number samples mirror the currency ones and add one with a quoted format string,
        /// again written as a verbatim string whose doubled quotes become single quotes.
        /// </summary>
        private static Tuple<string, string>[] _numberTokens = new Tuple<string, string>[]
        {
        new Tuple<string, string>("Number", "Number(Value=100.0)"),
        new Tuple<string, string>("Number", "Number(Source=Attribute,Path=<attributepath>)"),
        new Tuple<string, string>("Number", @"Number(Source=Attribute,Path=<attributepath>,Format=""D"")")
    };

        /// <summary>
        /// Boolean samples read from an attribute; the second also gives the text to show for true
        /// and false.
        /// </summary>
        private static Tuple<string, string>[] _booleanTokens = new Tuple<string, string>[]
        {
        new Tuple<string, string>("Boolean", "Boolean(Source=Attribute,Path=<attributePath>)"),
        new Tuple<string, string>("Boolean", "Boolean(Source=Attribute,Path=<attributepath>,True=true value,False=false value")
    };

        /// <summary>
        /// StartTable and EndTable form a pair; the start sample carries the table name, its
        /// attribute source and a RowsInHeader count.
        /// </summary>
        private static Tuple<string, string>[] _tableTokens = new Tuple<string, string>[]
        {
        new Tuple<string, string>("StartTable", "StartTable(Name=<name>,Source=Attribute,Path=<attributepath>,RowsInHeader=1)"),
        new Tuple<string, string>("EndTable", "EndTable"),
    };

        /// <summary>
        /// StartList and EndList surround three template sections (content, empty and content
        /// header), each with its own start and end entry, for eight entries in all.
        /// </summary>
        private static Tuple<string, string>[] _listTokens = new Tuple<string, string>[]
        {
        new Tuple<string, string>("StartList", "StartList(Name=<name>,Source=Attribute,Path=<attributepath>)"),
        new Tuple<string, string>("StartContentTemplate", "StartContentTemplate"),
        new Tuple<string, string>("EndContentTemplate", "EndContentTemplate"),
        new Tuple<string, string>("StartEmptyTemplate", "StartEmptyTemplate"),
        new Tuple<string, string>("EndEmptyTemplate", "EndEmptyTemplate"),
        new Tuple<string, string>("StartContentHeaderTemplate", "StartContentHeaderTemplate"),
        new Tuple<string, string>("EndContentHeaderTemplate", "EndContentHeaderTemplate"),
        new Tuple<string, string>("EndList", "EndList")
    };

        /// <summary>
        /// Part samples name a template as &lt;app&gt;.&lt;partname&gt; and bind it to an attribute
        /// path, one for table output and one for list output.
        /// </summary>
        private static Tuple<string, string>[] _partTokens = new Tuple<string, string>[]
        {
        new Tuple<string, string>("TemplateTable", "TemplateTable(Name=<app>.<partname>,Source=Attribute,Path=<attributepath>)"),
        new Tuple<string, string>("TemplateList", "TemplateList(Name=<app>.<partname>,Source=Attribute,Path=<attributepath>)")
    };

        /// <summary>
        /// Stays null until AllTokens is first read; nothing else in this class assigns it.
        /// </summary>
        private static List<Tuple<string, string>> _allTokens = null;

        /// <summary>
        /// Adds brackets only when the name neither starts with [ nor ends with ], so Date becomes
        /// [Date] and [Date] is returned unchanged. A null tokenName throws NullReferenceException
        /// at the StartsWith call.
        /// </summary>
        public static string Tokenify(string tokenName)
        {
            if(!tokenName.StartsWith("[") && !tokenName.EndsWith("]"))
            {
                return "[" + tokenName + "]";
            }
            return tokenName;
        }
    }
}
