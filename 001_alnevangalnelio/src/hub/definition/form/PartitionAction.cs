/*
 * A copy form with one localizable source label and three default values, all kept as strings in
 * the form's property collection under the keys in Names. Each value has a getter and a setter
 * that returns this, so calls can be chained. During culturize only the source label goes through
 * the tokenizer, and that happens before the base form does its own work.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class PartitionAction : CopyForm<PartitionAction>
    {
        [Bindable(true)]
        [LabelEditor]
        public string SourceLabel()
        {
            return Properties.String(Names.SourceLabel);
        }

        public PartitionAction SourceLabel(string sourceLabel)
        {
            Properties.String(Names.SourceLabel, sourceLabel);
            return this;
        }
		
		[Bindable(true)]
        public string DefaultProjectType()
        {
            return Properties.String(Names.DefaultProjectType);
        }

        public PartitionAction DefaultProjectType(string defaultProjectType)
        {
            Properties.String(Names.DefaultProjectType, defaultProjectType);
            return this;
        }
		
		[Bindable(true)]
        public string DefaultProjectStatus()
        {
            return Properties.String(Names.DefaultProjectStatus);
        }

        public PartitionAction DefaultProjectStatus(string defaultProjectStatus)
        {
            Properties.String(Names.DefaultProjectStatus, defaultProjectStatus);
            return this;
        }
		
		[Bindable(true)]
        public string DefaultCapitalPlanPriority()
        {
            return Properties.String(Names.DefaultCapitalPlanPriority);
        }

        public PartitionAction DefaultCapitalPlanPriority(string defaultCapitalPlanPriority)
        {
            Properties.String(Names.DefaultCapitalPlanPriority, defaultCapitalPlanPriority);
            return this;
        }

        public PartitionAction()
            : base("PartitionAction")
        {
        }

        public PartitionAction(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Only SourceLabel is tokenized here; the three default values keep their stored text. The
        /// label is replaced by the tokenizer's result before base.culturize runs.
        /// </summary>
        protected override void culturize(Func<string, string> tokenizer)
        {
            SourceLabel(tokenizer(SourceLabel()));
            base.culturize(tokenizer);
        }

        /// <summary>
        /// These are the key strings each value is stored under; renaming one moves where that
        /// value is read and written.
        /// </summary>
        protected static class Names
        {
            public const string SourceLabel = "SourceLabel";
            public const string DefaultProjectType = "DefaultProjectType";
            public const string DefaultProjectStatus = "DefaultProjectStatus";
            public const string DefaultCapitalPlanPriority = "DefaultCapitalPlanPriority";
        }
    }
}
