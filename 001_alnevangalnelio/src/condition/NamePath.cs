/*
 * Represents a dotted name of up to four parts (entity, attribute, linked entity and linked
 * attribute), which can be parsed from a string or set directly and is rebuilt by ToString.
 */
using System;
using System.Text;

namespace alnevan.galnelio.condition
{
    public class NamePath
    {
        private string _entityName = null;
        private string _attributeName = null;
        private string _linkedEntityName = null;
        private string _linkedAttributeName = null;

        public string EntityName { get { return _entityName; } set { _entityName = value; } }
        public string AttributeName { get { return _attributeName; } set { _attributeName = value; } }
        public string LinkedEntityName { get { return _linkedEntityName; } set { _linkedEntityName = value; } }
        public string LinkedAttributeName { get { return _linkedAttributeName; } set { _linkedAttributeName = value; } }

        public NamePath(string name)
        {
            parse(name);
        }

        public NamePath(string entityName, string attributeName)
        {
            this.EntityName = entityName;
            this.AttributeName = attributeName;
            this.LinkedEntityName = string.Empty;
            this.LinkedAttributeName = string.Empty;
        }

        public NamePath(string entityName, string attributeName, string linkedEntityName, string linkedAttributeName)
        {
            this.EntityName = entityName;
            this.AttributeName = attributeName;
            this.LinkedEntityName = linkedEntityName;
            this.LinkedAttributeName = linkedAttributeName;
        }

        /// <summary>
        /// Splits on dots: one part is only the attribute; two parts are entity and attribute;
        /// three add a linked attribute but no linked entity; four fill every part, and parts past
        /// the fourth are dropped. Example: "Order.Customer.Name" gives entity Order, attribute
        /// Customer and linked attribute Name.
        /// </summary>
        private void parse(string name)
        {
            // Reset first, so after parsing no part is null, even for null or empty input.
            this.EntityName = string.Empty;
            this.AttributeName = string.Empty;
            this.LinkedEntityName = string.Empty;
            this.LinkedAttributeName = string.Empty;

            if (string.IsNullOrEmpty(name)) { return; }

            string[] fragments = name.Split(new char[] { '.' });

            if (fragments.Length == 1)
            {
                this.AttributeName = name;
                return;
            }

            this.EntityName = fragments[0];
            this.AttributeName = fragments[1];

            if (fragments.Length > 3)
            {
                this.LinkedEntityName = fragments[2];
                this.LinkedAttributeName = fragments[3];
                return;
            }

            if (fragments.Length > 2) { this.LinkedAttributeName = fragments[2]; }

        }

        /// <summary>
        /// Each empty part is left out along with its dot, so "Order.Customer.Name" parses and
        /// prints back unchanged, while "A.B.C.D.E" prints as "A.B.C.D". Parts left null by the
        /// four-argument constructor are skipped the same way.
        /// </summary>
        public override string ToString()
        {
            StringBuilder namePath = new StringBuilder();

            if (!string.IsNullOrEmpty(this.EntityName))
            {
                namePath.Append(this.EntityName);
                namePath.Append(".");
            }

            namePath.Append(this.AttributeName);

            if (!string.IsNullOrEmpty(this.LinkedEntityName))
            {
                namePath.Append(".");
                namePath.Append(this.LinkedEntityName);
            }

            if (!string.IsNullOrEmpty(this.LinkedAttributeName))
            {
                namePath.Append(".");
                namePath.Append(this.LinkedAttributeName);
            }

            return namePath.ToString();
        }
    }
}
