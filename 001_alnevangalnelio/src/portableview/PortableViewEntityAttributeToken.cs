/*
 * Describes one entity attribute token offered to a portable view. It holds the relative and
 * absolute token text, a description, the data type both as an enum and as a string, and the
 * owning entity definition's name and label. Level gives the nesting depth. The two Formatted
 * properties put one tab per level in front of RelativeAttributeToken or Path, so nested tokens
 * show indented in a list.
 */
using alnevan.galnelio.entity;
using System;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.portableview
{
    public class PortableViewEntityAttributeToken
    {
        private String _appName;
        private String _portableViewName;
        private String _path;
        private String _relativeAttributeToken;
        private String _absoluteAttributeToken;
        private String _description;
        private EntityAttributeDataType _dataType;
        private String _dataTypeString;
        private String _entityDefName;
        private String _entityDefLabel;
        /// <summary>
        /// Defaults to zero, so the Formatted properties add no indentation until Level is set.
        /// </summary>
        private int _level = 0;


        public PortableViewEntityAttributeToken()
        {
        }

        /// <summary>
        /// Copies app, view, both token strings, description, both data type fields, path and level
        /// from token.
        /// </summary>
        public PortableViewEntityAttributeToken(PortableViewEntityAttributeToken token)
        {
            this.AppName = token.AppName;
            this.PortableViewName = token.PortableViewName;
            this.RelativeAttributeToken = token.RelativeAttributeToken;
            this.AbsoluteAttributeToken = token.AbsoluteAttributeToken;
            this.Description = token.Description;
            this.DataType = token.DataType;
            this.DataTypeString = token.DataTypeString;
            this.Path = token.Path;
            this.Level = token.Level;
        }


        public String AppName
        {
            get { return _appName; }
            set { this._appName = value; }
        }

        public String PortableViewName
        {
            get { return _portableViewName; }
            set { this._portableViewName = value; }
        }

        public String Path
        {
            get { return _path; }
            set { this._path = value; }
        }

        public String RelativeAttributeToken
        {
            get { return _relativeAttributeToken; }
            set { this._relativeAttributeToken = value; }
        }

        public String AbsoluteAttributeToken
        {
            get { return _absoluteAttributeToken; }
            set { this._absoluteAttributeToken = value; }
        }

        public String Description
        {
            get { return _description; }
            set { this._description = value; }
        }

        public EntityAttributeDataType DataType
        {
            get { return this._dataType; }
            set { this._dataType = value; }
        }

        public String DataTypeString
        {
            get { return _dataTypeString; }
            set { this._dataTypeString = value; }
        }

        public String EntityDefName
        {
            get { return _entityDefName; }
            set { this._entityDefName = value; }
        }
        public String EntityDefLabel
        {
            get { return _entityDefLabel; }
            set { this._entityDefLabel = value; }
        }

        public int Level
        {
            get { return _level; }
            set { this._level = value; }
        }


        /// <summary>
        /// Example: Level 2 with RelativeAttributeToken "Name" gives two tab characters followed by
        /// "Name".
        /// </summary>
        public String RelativeAttributeTokenFormatted
        {
            get { return String.Format("{0}{1}", addIndents(), RelativeAttributeToken); }
        }

        /// <summary>
        /// Uses the same indentation as RelativeAttributeTokenFormatted, but in front of Path.
        /// </summary>
        public String PathFormatted
        {
            get { return String.Format("{0}{1}", addIndents(), Path); }
        }

        /// <summary>
        /// Appends one tab per level; when Level is zero or negative the loop body never runs and
        /// an empty string is returned.
        /// </summary>
        private String addIndents()
        {
            StringBuilder sb = new StringBuilder();
            for(int i = 0; i < Level; i++)
            {
                sb.Append("\t");
            }

            return sb.ToString();
        }
    }
}
