/*
 * Static form definition named "AssignDomainEntities" that keeps a log string, two label texts and
 * two event names as string properties. The log is stored as one comma-separated string, and Logs
 * splits it back into entries. During culturize, only the add-all label and its confirmation
 * detail go through the tokenizer; the log and the event names stay as stored.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(false)]
    public class AssignDomainEntities : Form<AssignDomainEntities>
    {
        /// <summary>
        /// Overrides the base so that this form always reports itself as static.
        /// </summary>
        public override bool IsStatic()
        {
            return true;
        }

        [Bindable(false)]
        public string Log()
        {
            return Properties.String("Log");
        }

        public AssignDomainEntities Log(string log)
        {
            Properties.String("Log", log);
            return this;
        }
        
        /// <summary>
        /// Splits the stored log on commas and drops empty pieces without trimming, so "a,,b" gives
        /// "a","b" and "a, b" gives "a"," b". A null log gives an empty sequence.
        /// </summary>
        public IEnumerable<string> Logs()
        {
            return Log()?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries) ??
                   Enumerable.Empty<string>();
        }
        
        [Bindable(false)]
        public string AddAllDomainEntitiesLabel()
        {
            return Properties.String("AddAllDomainEntitiesLabel");
        }

        public AssignDomainEntities AddAllDomainEntitiesLabel(string addAllDomainEntitiesLabel)
        {
            Properties.String("AddAllDomainEntitiesLabel", addAllDomainEntitiesLabel);
            return this;
        }
        
        [Bindable(false)]
        public string AddAllDomainEntitiesConfirmationDetail()
        {
            return Properties.String("AddAllDomainEntitiesConfirmationDetail");
        }

        public AssignDomainEntities AddAllDomainEntitiesConfirmationDetail(string addAllDomainEntitiesConfirmationDetail)
        {
            Properties.String("AddAllDomainEntitiesConfirmationDetail", addAllDomainEntitiesConfirmationDetail);
            return this;
        }
        
        [Bindable(false)]
        public string OnAddEvent()
        {
            return Properties.String("OnAddEvent");
        }

        public AssignDomainEntities OnAddEvent(string onAddEvent)
        {
            Properties.String("OnAddEvent", onAddEvent);
            return this;
        }
        
        [Bindable(false)]
        public string OnRemoveEvent()
        {
            return Properties.String("OnRemoveEvent");
        }

        public AssignDomainEntities OnRemoveEvent(string onRemoveEvent)
        {
            Properties.String("OnRemoveEvent", onRemoveEvent);
            return this;
        }
        
        public AssignDomainEntities() : base("AssignDomainEntities")
        {
        }
        
        public AssignDomainEntities(PropertyCollection properties) : base(properties) 
        {
        }

        protected override void culturize(Func<string, string> tokenizer)
        {
            // Runs the base localisation first, then replaces each of the two labels with the
            // tokenizer's result for its current value.
            base.culturize(tokenizer);
            
            AddAllDomainEntitiesLabel(tokenizer(AddAllDomainEntitiesLabel()));
            AddAllDomainEntitiesConfirmationDetail(tokenizer(AddAllDomainEntitiesConfirmationDetail())); 
        }
    }
}
