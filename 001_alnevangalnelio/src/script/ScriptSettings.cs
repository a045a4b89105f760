/*
 * Holds a Script string together with the parameters and method redirects that belong to it.
 * Parameters and MethodRedirects are created empty on first read, so their getters never return
 * null. The copy constructor copies only non-empty collections and leaves the others null until
 * they are first read.
 */
using System.Collections.Generic;
using System.Linq;
using alnevan.galnelio.parameter;

namespace alnevan.galnelio.script
{
    public class ScriptSettings
    {

        private string _script;
        private ParameterCollection _parameters;
        private List<MethodRedirect> _methodRedirects;

        public string Script
        {
            get { return _script; }
            set { _script = value; }
        }

        public ParameterCollection Parameters
        {
            get 
            { 
                if (_parameters == null)
                {
                    _parameters = new ParameterCollection();
                }
                return _parameters;
            }
            set { _parameters = value; }
        }

        public List<MethodRedirect> MethodRedirects
        {
            get 
            { 
                if (_methodRedirects == null)
                {
                    _methodRedirects = new List<MethodRedirect>();
                }
                return _methodRedirects; 
            }
            set { _methodRedirects = value; }
        }

        public ScriptSettings()
        {
            Script = string.Empty;
        }

        /// <summary>
        /// Reads the private fields, because going through the getters would create empty
        /// collections in the source. Each redirect becomes a new MethodRedirect with the same From
        /// and To, so edits to the copy's redirects don't reach the source.
        /// </summary>
        public ScriptSettings(ScriptSettings scriptSettings)
        {
            Script = scriptSettings.Script;
            if (scriptSettings._parameters != null && scriptSettings._parameters.Any())
            {
                Parameters = new ParameterCollection(scriptSettings._parameters);
            }
            if (scriptSettings._methodRedirects != null && scriptSettings._methodRedirects.Any())
            {
                _methodRedirects = new List<MethodRedirect>();
                foreach (var redirect in scriptSettings._methodRedirects)
                {
                    _methodRedirects.Add(new MethodRedirect()
                    {
                        From = redirect.From,
                        To = redirect.To
                    });
                }
            }
        }
        
        /// <summary>
        /// Returns the same object as Parameters, created empty if none was set.
        /// </summary>
        public ParameterCollection GetParameters()
        {
            return this.Parameters;
        }

    }
}
