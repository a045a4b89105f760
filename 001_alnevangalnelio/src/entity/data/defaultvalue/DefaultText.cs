/*
 * Supplies a text default that is either a literal string or a token resolved each time Value
 * runs. Tokens produce new GUIDs in two formats, or values fetched from an IDefaultProvider. The
 * provider is supplied through Value(IDefaultProvider) and stays stored for later calls. A literal
 * equal to the REMOVE sentinel is returned as an empty string.
 */
using System;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.session;
using Newtonsoft.Json.Linq;

namespace alnevan.galnelio.entity.data.defaultvalue
{
    public class DefaultText : DefaultValueBase
    {
        /// <summary>
        /// Literal text equal to this sentinel makes Value return an empty string.
        /// </summary>
        public const string REMOVE = "REMOVE_VALUE";

        private string _text;
        /// <summary>
        /// When non-empty, this token replaces Text as the source of the value.
        /// </summary>
        private string _tokenized;
        private const string TokenGuid = "[System:Guid]";
        private const string TokenGuidBase64 = "[System:GuidBase64]";
        private const string TokenCobieExternalCreatedBy = "[CobieExternalCreatedBy]";
        private const string TokenCobieExternalSystem = "[CobieExternalSystem]";
        private const string TokenCobieExternalIdentifier = "[CobieExternalIdentifier]";
        private bool _tokenizeOnDefault;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public string Tokenized
        {
            get { return _tokenized; }
            set { _tokenized = value; }
        }

        public bool TokenizeOnDefault
        {
            get { return _tokenizeOnDefault; }
            set { _tokenizeOnDefault = value; }
        }

        /// <summary>
        /// Values from the GUID tokens must not be cached, because every call produces a new
        /// identifier. The CobieExternalIdentifier token also yields a new GUID, so it is
        /// excluded as well.
        /// </summary>
        public bool CanBeCached
        {
            get { return Tokenized != TokenGuid && Tokenized != TokenGuidBase64 && Tokenized != TokenCobieExternalIdentifier; }
        }

        /// <summary>
        /// Set by Value(IDefaultProvider) and kept afterwards; the two provider-based tokens
        /// resolve to empty strings while it is null.
        /// </summary>
        public IDefaultProvider DefaultProvider
        {
            get;
            protected set;
        }

        public DefaultText()
        {
            DataType = EntityAttributeDataType.Text;
        }

        public DefaultText(string text, string tokenized = null, DefaultValueType type = DefaultValueType.Default, bool tokenizeOnDefault = false)
        {
            Type = type;
            Text = text;
            Tokenized = tokenized;
            TokenizeOnDefault = tokenizeOnDefault;
            DataType = EntityAttributeDataType.Text;
        }


        /// <summary>
        /// Copies all settings and rebuilds the condition from a cloned property set;
        /// DefaultProvider is not carried over.
        /// </summary>
        public DefaultText(DefaultText defaultText)
        {
            Type = defaultText.Type;
            Text = defaultText.Text;
            Tokenized = defaultText.Tokenized;
            TokenizeOnDefault = defaultText.TokenizeOnDefault;
            DataType = defaultText.DataType;
            CultureCode = defaultText.CultureCode;
            if (defaultText.Condition != null)
                Condition = new ConditionCollection(defaultText.Condition.Properties.Clone());
        }

        public object Value(IDefaultProvider defaultProvider)
        {
            DefaultProvider = defaultProvider;
            return Value();
        }

        public override object Value()
        {
            // An unrecognised token also takes this path and yields an empty string rather than
            // falling back to Text.
            if (!string.IsNullOrEmpty(Tokenized))
            {
                // tokenized values take precidence.
                return processTokenized();
            }

            if (Text == REMOVE)
                return string.Empty;

            return Text;
        }

        private string processTokenized()
        {
            var rtn = string.Empty;
            switch (Tokenized)
            {
                case TokenCobieExternalCreatedBy:
                    rtn = getCreatedBy();
                    break;
                case TokenCobieExternalSystem:
                    rtn = getAlnevanVersion();
                    break;
                case TokenGuid:
                case TokenCobieExternalIdentifier:
                    rtn = Guid.NewGuid().ToString();
                    break;
                case TokenGuidBase64:
                    // A 16-byte GUID encodes to 24 Base64 characters ending in "==". Keeping the
                    // first 22 keeps all the data, and replacing '/' and '+' gives characters
                    // usable in URLs and file names.
                    rtn = Convert.ToBase64String(Guid.NewGuid().ToByteArray()).Substring(0, 22).Replace("/", "_").Replace("+", "-");
                    break;
            }

            return rtn;
        }

        private string getCreatedBy()
        {
            // Null-conditional calls make a missing provider, contact or address yield an empty
            // string.
            if (!String.IsNullOrEmpty(DefaultProvider?.GetContact()?.EmailAddress))
            {
                return DefaultProvider.GetContact().EmailAddress;
            }
            return String.Empty;
        }

        private string getAlnevanVersion()
        {
            // A missing provider or empty version string yields an empty string.
            if (!String.IsNullOrEmpty(DefaultProvider?.GetVersion()))
            {
                return DefaultProvider.GetVersion();
            }
            return String.Empty;
        }
    }
}
