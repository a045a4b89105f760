/*
 * Describes one field of an Excel sheet: a path, label, data tag, lookup list, name and several
 * flags. Plain values are read and written directly in the property collection. The three
 * conditional rules for border, highlight and lock are each kept as a child ConditionCollection,
 * which onPropertiesSet wraps when it is stored and the setters create on demand. Through its
 * setter each rule holds at most one condition, and its getter returns the first one or null.
 * Every flag getter reads false when the flag is unset.
 */
using System;
using System.ComponentModel;
using System.Linq;

using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.hub.definition.dataexchange
{
    [Bindable(true)]
    public class ExcelField
        : Propertied
    {
        /// <summary>
        /// This is null until a condition is stored or a BorderWhen child is loaded, and the setter
        /// clears and refills it so it holds zero or one condition.
        /// </summary>
        private ConditionCollection _borderWhen;
        private ConditionCollection _highlightWhen;
        private ConditionCollection _lockWhen;

        [Bindable(true)]
        public bool AlwaysBorder()
        {
            // BoolOrDefault is given false as its default, so .Value reads false for an unset
            // flag; every flag getter in this class follows this pattern.
            return Properties.BoolOrDefault(Names.AlwaysBorder, false).Value;
        }

        public ExcelField AlwaysBorder(bool alwaysBorder)
        {
            Properties.Bool(Names.AlwaysBorder, alwaysBorder);
            return this;
        }

        [Bindable(true)]
        public bool AlwaysHighlight()
        {
            return Properties.BoolOrDefault(Names.AlwaysHighlight, false).Value;
        }

        public ExcelField AlwaysHighlight(bool alwaysHighlight)
        {
            Properties.Bool(Names.AlwaysHighlight, alwaysHighlight);
            return this;
        }

        [Bindable(true)]
        public bool AlwaysLock()
        {
            return Properties.BoolOrDefault(Names.AlwaysLock, false).Value;
        }

        public ExcelField AlwaysLock(bool alwaysLock)
        {
            Properties.Bool(Names.AlwaysLock, alwaysLock);
            return this;
        }

        [Bindable(true)]
        public Condition BorderWhen()
        {
            return _borderWhen?.FirstOrDefault();
        }

        public ExcelField BorderWhen(Condition borderWhen)
        {
            // Clearing first keeps the single-condition rule. Passing null empties an existing
            // collection but creates none, so BorderWhen(null) on a fresh field leaves
            // BorderWhen() returning null.
            _borderWhen?.Clear();
            if (borderWhen != null)
            {
                if (_borderWhen == null)
                    _borderWhen = new ConditionCollection(Properties.New(Names.BorderWhen));
                _borderWhen.Add(borderWhen);
            }
            return this;
        }

        [Bindable(true)]
        [DataTagEditor]
        public string DataTag()
        {
            return Properties.String(Names.DataTag);
        }

        public ExcelField DataTag(string dataTag)
        {
            Properties.String(Names.DataTag, dataTag);
            return this;
        }

        [Bindable(true)]
        public Condition HighlightWhen()
        {
            return _highlightWhen?.FirstOrDefault();
        }

        public ExcelField HighlightWhen(Condition highlightWhen)
        {
            // This uses the same replacement as BorderWhen: clear, then add only a non-null
            // condition.
            _highlightWhen?.Clear();
            if (highlightWhen != null)
            {
                if (_highlightWhen == null)
                    _highlightWhen = new ConditionCollection(Properties.New(Names.HighlightWhen));
                _highlightWhen.Add(highlightWhen);
            }
            return this;
        }

        [Bindable(true)]
        public bool IsReadOnly()
        {
            return Properties.BoolOrDefault(Names.IsReadOnly, false).Value;
        }

        public ExcelField IsReadOnly(bool isReadOnly)
        {
            Properties.Bool(Names.IsReadOnly, isReadOnly);
            return this;
        }

        [Bindable(true)]
        [LabelEditor]
        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public ExcelField Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        [Bindable(true)]
        public bool Link()
        {
            return Properties.BoolOrDefault(Names.Link, false).Value;
        }

        public ExcelField Link(bool link)
        {
            Properties.Bool(Names.Link, link);
            return this;
        }

        [Bindable(true)]
        public Condition LockWhen()
        {
            return _lockWhen?.FirstOrDefault();
        }

        public ExcelField LockWhen(Condition lockWhen)
        {
            // This uses the same replacement as BorderWhen, under the LockWhen child.
            _lockWhen?.Clear();
            if (lockWhen != null)
            {
                if (_lockWhen == null)
                    _lockWhen = new ConditionCollection(Properties.New(Names.LockWhen));
                _lockWhen.Add(lockWhen);
            }
            return this;
        }

        [Bindable(true)]
        [LookupListEditor]
        public string LookupList()
        {
            return Properties.String(Names.LookupList);
        }

        public ExcelField LookupList(string lookupList)
        {
            Properties.String(Names.LookupList, lookupList);
            return this;
        }

        [Bindable(true)]
        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public ExcelField Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        [Bindable(true)]
        [PathEditor("EntityDef", typeof(ExcelSheet))]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public ExcelField Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        /// <summary>
        /// These are property keys; Field is the element name given to instances made by the
        /// parameterless constructor.
        /// </summary>
        private static class Names
        {
            public const string Field = nameof(Field);

            public const string AlwaysBorder = nameof(AlwaysBorder);
            public const string AlwaysHighlight = nameof(AlwaysHighlight);
            public const string AlwaysLock = nameof(AlwaysLock);
            public const string BorderWhen = nameof(BorderWhen);
            public const string DataTag = nameof(DataTag);
            public const string HighlightWhen = nameof(HighlightWhen);
            public const string IsReadOnly = nameof(IsReadOnly);
            public const string Label = nameof(Label);
            public const string Link = nameof(Link);
            public const string LockWhen = nameof(LockWhen);
            public const string LookupList = nameof(LookupList);
            public const string Name = nameof(Name);
            public const string Path = nameof(Path);
        }

        public ExcelField()
            : base(Names.Field) { }

        public ExcelField(PropertyCollection properties)
            : base(properties) { }

        /// <summary>
        /// Only the label is translated; the data tag, path and lookup list stay as stored.
        /// </summary>
        public void Culturize(Func<string, string> tokenizer)
        {
            Label(tokenizer(Label()));
        }

        /// <summary>
        /// Derives the label from a data tag. A given tag always overwrites the label with the
        /// tag's own label. Without one, an empty label is filled with the stored tag name in
        /// braces, so DataTag "Cost" gives "{Cost}", while a non-empty label is left alone.
        /// </summary>
        public void ApplyDataTag(DataTag dataTag)
        {
            if (dataTag != null)
                Label(dataTag.Label);
            else if (string.IsNullOrEmpty(Label()) && !string.IsNullOrEmpty(DataTag()))
                Label("{" + DataTag() + "}");
        }

        /// <summary>
        /// Rebuilds the condition wrappers from the stored children; a missing child leaves its
        /// field null, so the matching getter returns null.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var bw = Properties.Properties(Names.BorderWhen);
            if (null != bw)
                _borderWhen = new ConditionCollection(bw);

            var hw = Properties.Properties(Names.HighlightWhen);
            if (null != hw)
                _highlightWhen = new ConditionCollection(hw);

            var lw = Properties.Properties(Names.LockWhen);
            if (null != lw)
                _lockWhen = new ConditionCollection(lw);
        }
    }
}
