using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.token
{
    /// <summary>
    /// Parameter keys are lower-case because getTokenParameters lower-cases every key before these
    /// names are compared with it.
    /// </summary>
    public static class TokenParameters
    {
        /// <summary>
        /// The 'offset' token parameter.
        /// </summary>
        public const string Offset = "offset";

        /// <summary>
        /// The 'path' token parameter.
        /// </summary>
        public const string Path = "path";

        /// <summary>
        /// The 'source' token parameter.
        /// </summary>
        public const string Source = "source";

        /// <summary>
        /// The 'tasksource' token parameter.
        /// </summary>
        public const string TaskSource = "tasksource";

        /// <summary>
        /// The 'target' token parameter.
        /// </summary>
        public const string Target = "target";

        /// <summary>
        /// The 'attribute' token parameter.
        /// </summary>
        public const string Attribute = "attribute";

        /// <summary>
        /// The 'project' token parameter.
        /// </summary>
        public const string Project = "project";

        /// <summary>
        /// The 'literal' token parameter.
        /// </summary>
        public const string Literal = "literal";

        /// <summary>
        /// The 'value' token parameter.
        /// </summary>
        public const string Value = "value";

        /// <summary>
        /// The 'format' token parameter.
        /// </summary>
        public const string Format = "format";

        /// <summary>
        /// The 'lefttruncate' token parameter.
        /// </summary>
        public const string LeftTruncate = "lefttruncate";

        /// <summary>
        /// The 'righttruncate' token parameter.
        /// </summary>
        public const string RightTruncate = "righttruncate";

        /// <summary>
        /// The 'trim' token parameter.
        /// </summary>
        public const string Trim = "trim";


        /// <summary>
        /// The 'rowsinheader' token parameter.
        /// </summary>
        public const string RowsInHeader = "rowsinheader";

        /// <summary>
        /// The 'showemptytable' token parameter.
        /// </summary>
        public const string ShowEmptyTable = "showemptytable";

        /// <summary>
        /// The 'name' token parameter.
        /// </summary>
        public const string Name = "name";

        /// <summary>
        /// The 'label' token parameter.
        /// </summary>
        public const string Label = "label";

        /// <summary>
        /// The 'textformat' token parameter.
        /// </summary>
        public const string TextFormat = "textformat";

        /// <summary>
        /// The 'visiblewhen.conditions' token parameter.
        /// </summary>
        public const string VisibleWhenConditions = "visiblewhen.conditions";

        /// <summary>
        /// The 'visiblewhen' token parameter.
        /// </summary>
        public const string VisibleWhen = "visiblewhen";

        /// <summary>
        /// The 'visiblewhenpath' token parameter.
        /// </summary>
        public const string VisibleWhenPath = "visiblewhenpath";

        /// <summary>
        /// The 'visiblevalue' token parameter.
        /// </summary>
        public const string VisibleValue = "visiblevalue";


        /// <summary>
        /// The 'defaultvalue' token parameter.
        /// </summary>
        public const string DefaultValue = "defaultvalue";

        /// <summary>
        /// The 'prependtext' token parameter.
        /// </summary>
        public const string PrependText = "prependtext";

        /// <summary>
        /// The 'appendtext' token parameter.
        /// </summary>
        public const string AppendText = "appendtext";

        /// <summary>
        /// The 'delimiter' token parameter.
        /// </summary>
        public const string Delimiter = "delimiter";

        /// <summary>
        /// The 'newline' token parameter.
        /// </summary>
        public const string DelimiterValueNewLine = "newline";

        /// <summary>
        /// The default 'delimiter' token parameter value - a comma.
        /// </summary>
        public const string DelimiterValueDefault = ",";

        /// <summary>
        /// The '<br> ' token parameter.
        /// </summary>
        public const string DelimiterValueHtmlNewLine = "<br>";

        /// <summary>
        /// The 'currencytype' token parameter.
        /// </summary>
        public const string CurrencyType = "currencytype";

        /// <summary>
        /// The 'entity' token parameter.
        /// </summary>
        public const string Entity = "entity";

        /// <summary>
        /// The 'list' token parameter.
        /// </summary>
        public const string EntityValueList = "list";

        /// <summary>
        /// The 'sort' token parameter.
        /// </summary>
        public const string Sort = "sort";

        /// <summary>
        /// The 'groupmode' token parameter.
        /// </summary>
        public const string GroupMode = "groupmode";

        /// <summary>
        /// The 'groupby' token parameter.
        /// </summary>
        public const string GroupBy = "groupby";

        /// <summary>
        /// The 'groupbylabel' token parameter.
        /// </summary>
        public const string GroupByLabel = "groupbylabel";

        /// <summary>
        /// The 'groupdelimiter' token parameter.
        /// </summary>
        public const string GroupDelimiter = "groupdelimiter";

        /// <summary>
        /// The 'grouptotal' token parameter.
        /// </summary>
        public const string GroupTotal = "grouptotal";

        /// <summary>
        /// The 'groupbytotalattribute' token parameter.
        /// </summary>
        public const string GroupByTotalAttribute = "groupbytotalattribute";

        /// <summary>
        /// The 'variable' token parameter.
        /// </summary>
        public const string Variable = "variable";

        /// <summary>
        /// The 'having.path' token parameter.
        /// </summary>
        public const string HavingPath = "having.path";

        /// <summary>
        /// The 'having.value' token parameter.
        /// </summary>
        public const string HavingValue = "having.value";

        /// <summary>
        /// The 'having.operator' token parameter.
        /// </summary>
        public const string HavingOperator = "having.operator";

        /// <summary>
        /// The 'where.path' token parameter.
        /// </summary>
        public const string WherePath = "where.path";

        /// <summary>
        /// The 'where.value' token parameter.
        /// </summary>
        public const string WhereValue = "where.value";

        /// <summary>
        /// The 'where.operator' token parameter.
        /// </summary>
        public const string WhereOperator = "where.operator";

        /// <summary>
        /// The 'where.conditions' token parameter.
        /// </summary>
        public const string WhereConditions = "where.conditions";

        /// <summary>
        /// The 'having.conditions' token parameter.
        /// </summary>
        public const string HavingConditions = "having.conditions";

        /// <summary>
        /// The 'condition' token parameter.
        /// </summary>
        public const string Condition = "condition";

        /// <summary>
        /// The 'conditionpath' token parameter.
        /// </summary>
        public const string ConditionPath = "conditionpath";

        /// <summary>
        /// The 'conditiontype' token parameter.
        /// </summary>
        public const string ConditionType = "conditiontype";

        /// <summary>
        /// The 'conditionvalue' token parameter.
        /// </summary>
        public const string ConditionValue = "conditionvalue";

        /// <summary>
        /// The 'andconditionpath' token parameter.
        /// </summary>
        public const string AndConditionPath = "andconditionpath";

        /// <summary>
        /// The 'andconditiontype' token parameter.
        /// </summary>
        public const string AndConditionType = "andconditiontype";

        /// <summary>
        /// The 'andconditionvalue' token parameter.
        /// </summary>
        public const string AndConditionValue = "andconditionvalue";

        /// <summary>
        /// The 'truevalue' token parameter.
        /// </summary>
        public const string TrueValue = "truevalue";

        /// <summary>
        /// The 'falsevalue' token parameter.
        /// </summary>
        public const string FalseValue = "falsevalue";

        /// <summary>
        /// The 'emptyvalue' token parameter.
        /// </summary>
        public const string EmptyValue = "emptyvalue";

        /// <summary>
        /// The 'operator' token parameter.
        /// </summary>
        public const string Operator = "operator";

        /// <summary>
        /// The 'comparisontype' token parameter.
        /// </summary>
        public const string ComparisonType = "comparisontype";

        /// <summary>
        /// The 'conditionaltype' token parameter.
        /// </summary>
        public const string ConditionalType = "conditionaltype";

        /// <summary>
        /// The 'conditions' token parameter.
        /// </summary>
        public const string Conditions = "conditions";

        /// <summary>
        /// The 'height' token parameter.
        /// </summary>
        public const string Height = "height";

        /// <summary>
        /// The 'width' token parameter.
        /// </summary>
        public const string Width = "width";

        /// <summary>
        /// The 'top' token parameter.
        /// </summary>
        public const string Top = "top";

        /// <summary>
        /// The 'left' token parameter.
        /// </summary>
        public const string Left = "left";

        /// <summary>
        /// The 'relativehorizontalposition' token parameter.
        /// </summary>
        public const string RelativeHorizontalPosition = "relativehorizontalposition";

        /// <summary>
        /// The 'relativeverticalposition' token parameter.
        /// </summary>
        public const string RelativeVerticalPosition = "relativeverticalposition";

        /// <summary>
        /// The 'horizontalalignment' token parameter.
        /// </summary>
        public const string HorizontalAlignment = "horizontalalignment";

        /// <summary>
        /// The 'verticalalignment' token parameter.
        /// </summary>
        public const string VerticalAlignment = "verticalalignment";

        /// <summary>
        /// The 'wraptype' token parameter.
        /// </summary>
        public const string WrapType = "wraptype";

        /// <summary>
        /// The 'wrapside' token parameter.
        /// </summary>
        public const string WrapSide = "wrapside";

        /// <summary>
        /// The 'behindtext' token parameter.
        /// </summary>
        public const string BehindText = "behindtext";

        /// <summary>
        /// The 'presignaturetextposition' token parameter.
        /// </summary>
        public const string PreSignatureTextPosition = "presignaturetextposition";

        /// <summary>
        /// The 'postsignaturetextposition' token parameter.
        /// </summary>
        public const string PostSignatureTextPosition = "postsignaturetextposition";

        /// <summary>
        /// The 'onlycompleted' token parameter.
        /// </summary>
        public const string OnlyCompleted = "onlycompleted";

        /// <summary>
        /// The 'signatureindex' token parameter.
        /// </summary>
        public const string DocuSignSignatureIndex = "signatureindex";

        /// <summary>
        /// The 'dateindex' token parameter.
        /// </summary>
        public const string DocuSignDateIndex = "dateindex";

        /// <summary>
        /// The 'initialindex' token parameter.
        /// </summary>
        public const string DocuSignInitialIndex = "initialindex";

        /// <summary>
        /// The 'checkboxindex' token parameter.
        /// </summary>
        public const string DocuSignCheckboxIndex = "checkboxindex";

        /// <summary>
        /// The 'textboxindex' token parameter.
        /// </summary>
        public const string DocuSignTextboxIndex = "textboxindex";

        /// <summary>
        /// The 'fieldname' token parameter. Required for checkboxes and textboxes.
        /// </summary>
        public const string DocuSignFieldName = "fieldname";

        /// <summary>
        /// The 'width' token parameter.
        /// </summary>
        public const string DocuSignWidth = "width";

        /// <summary>
        /// The 'required' token parameter.
        /// </summary>
        public const string DocuSignRequired = "required";

        /// <summary>
        /// The 'locked' token parameter.
        /// </summary>
        public const string DocuSignLocked = "locked";

        /// <summary>
        /// The 's' token parameter for a Docusign signature anchor.
        /// </summary>
        public const string DocuSignSignatureAnchor = "s";

        /// <summary>
        /// The 'd' token parameter for a Docusign date anchor.
        /// </summary>
        public const string DocuSignDateAnchor = "d";

        /// <summary>
        /// The 'i' token parameter for a Docusign signature initial anchor.
        /// </summary>
        public const string DocuSignInitialAnchor = "i";

        /// <summary>
        /// The 'tbx_' token parameter for a Docusign textbox anchor.
        /// </summary>
        public const string DocuSignTextBoxAnchor = "tbx_";

        /// <summary>
        /// The 'cb_' token parameter for a Docusign checkbox anchor.
        /// </summary>
        public const string DocuSignCheckBoxAnchor = "cb_";

        /// <summary>
        /// The Docusign anchor 's' token value for a signature index parameter.
        /// </summary>
        public const string DocuSignSignatureIndexCommand = DocuSignSignatureAnchor + "{0}";

        /// <summary>
        /// The Docusign anchor 'd' token value for a date index.
        /// </summary>
        public const string DocuSignDateIndexCommand = DocuSignDateAnchor + "{0}";

        /// <summary>
        /// The Docusign anchor 'i' token value for a sigature initial index.
        /// </summary>
        public const string DocuSignInitialIndexCommand = DocuSignInitialAnchor + "{0}";

        /// <summary>
        /// The Docusign anchor 'cb_' token value for a checkbox index.
        /// </summary>
        public const string DocuSignCheckboxIndexCommand = DocuSignCheckBoxAnchor + "{0}_{1}";

        /// <summary>
        /// The Docusign anchor 'cb_' token value for a checkbox index.
        /// </summary>
        public const string DocuSignCheckBoxMatchPattern = "cb_{0}";

        /// <summary>
        /// The Docusign anchor 'tbx_' token value for a textbox index.
        /// </summary>
        public const string DocuSignTextBoxIndexCommand = DocuSignTextBoxAnchor + "{0}_{1}";

        /// <summary>
        /// The Docusign anchor 'tbx_' token value for a textbox index.
        /// </summary>
        public const string DocuSignTextBoxMatchPattern = "tbx_{0}";

        /// <summary>
        /// True when any key is one of the autoplace index parameters; the match is case-sensitive
        /// and relies on the keys being lower-cased already.
        /// </summary>
        public static bool HasDocuSignTokenParameters(IDictionary<string, string> parameters)
        {
            return parameters.Where(p => DocuSignAutoplaceTabs.Contains(p.Key)).Any();
        }

        /// <summary>
        /// A mutable public static array, so code anywhere that changes it changes which keys
        /// HasDocuSignTokenParameters detects.
        /// </summary>
        public static string[] DocuSignAutoplaceTabs = new string[]
        {
            TokenParameters.DocuSignSignatureIndex,
            TokenParameters.DocuSignDateIndex,
            TokenParameters.DocuSignInitialIndex,
            TokenParameters.DocuSignCheckboxIndex,
            TokenParameters.DocuSignTextboxIndex
        };

        public enum TokenSource
        {
            None,
            Attribute,
            Project,
            Literal,
            Chronology,
            StepHistory
        }

        public class DocuSignAutoPlaceTab
        {
            public string Index { get; private set; }

            public string Anchor { get; private set; }

            public string IndexedCommand { get; private set; }

            public string DocuSignCommand { get; private set; }

            public string MatchPattern { get; private set; }

            public bool RequiresFieldName { get; private set; }

            /// <summary>
            /// Fills only placeholder {0}; the patterns for checkbox and textbox have no {1}.
            /// </summary>
            public string GetIndexedMatchPattern(int signerIndex)
            {
                return string.Format(MatchPattern, signerIndex);
            }

            public DocuSignAutoPlaceTab(string index, string anchor, string indexedCommand, string docuSignCommand, string matchPattern, bool requiresFieldName = false)
            {
                Index = index;
                Anchor = anchor;
                IndexedCommand = indexedCommand;
                DocuSignCommand = docuSignCommand;
                MatchPattern = matchPattern;
                RequiresFieldName = requiresFieldName;
            }
        }

        /// <summary>
        /// Each DocuSign command wraps its anchor in backslashes, for example "\s{0}\" with index 2
        /// gives "\s2\". Checkbox and textbox commands also need a field name for {1}.
        /// </summary>
        public static Dictionary<string, DocuSignAutoPlaceTab> DocuSignAutoPlaceTabMap = new Dictionary<string, DocuSignAutoPlaceTab>()
        {
            { TokenParameters.DocuSignSignatureIndex, new DocuSignAutoPlaceTab(TokenParameters.DocuSignSignatureIndex, TokenParameters.DocuSignSignatureAnchor, TokenParameters.DocuSignSignatureIndexCommand, @"\s{0}\", @"\s{0}") },
            { TokenParameters.DocuSignDateIndex, new DocuSignAutoPlaceTab(TokenParameters.DocuSignDateIndex, TokenParameters.DocuSignDateAnchor, TokenParameters.DocuSignDateIndexCommand, @"\d{0}\", @"\d{0}") },
            { TokenParameters.DocuSignInitialIndex, new DocuSignAutoPlaceTab(TokenParameters.DocuSignInitialIndex, TokenParameters.DocuSignInitialAnchor, TokenParameters.DocuSignInitialIndexCommand, @"\i{0}\", @"\i{0}") },
            { TokenParameters.DocuSignCheckboxIndex, new DocuSignAutoPlaceTab(TokenParameters.DocuSignCheckboxIndex, TokenParameters.DocuSignCheckBoxAnchor, TokenParameters.DocuSignCheckboxIndexCommand, @"\cb_{0}_{1}\", @"\cb_{0}", true) },
            { TokenParameters.DocuSignTextboxIndex, new DocuSignAutoPlaceTab(TokenParameters.DocuSignTextboxIndex, TokenParameters.DocuSignTextBoxAnchor, TokenParameters.DocuSignTextBoxIndexCommand, @"\tbx_{0}_{1}\", @"\tbx_{0}", true) },
        };
    }
}
