/*
 * Form definition named "App" that stores an app name string and an optional nested AppData node
 * in its property collection. The AppData wrapper is cached in a field. The Data setter writes
 * both the node and the field, and onPropertiesSet rebuilds the field from a stored "Data" node,
 * so a loaded form returns a wrapper without the setter being called.
 */
using System;
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.hub.definition.directive;

namespace alnevan.galnelio.hub.definition.form
{
    [Bindable(true)]
    public class App : Form<App>
    {
        protected static class Names
        {
            public const string AppName = "AppName";
        }
        
        /// <summary>
        /// Cached wrapper over the "Data" child node; it is null until Data(...) is called or a
        /// loaded collection holds that node.
        /// </summary>
        private AppData _data;
        
        [Bindable(true)]
        [AppNameEditor(false)]
        public string AppName()
        {
            return Properties.String(Names.AppName);
        }

        public App AppName(string appName)
        {
            Properties.String(Names.AppName, appName);
            
            return this;
        }
        
        [Bindable(true)]
        public AppData Data()
        {
            return _data;
        }
        
        public App Data(AppData data)
        {
            // The node is stored under the literal "Data", the same key that onPropertiesSet reads
            // back.
            Properties.Properties("Data", data?.Properties);
            _data = data;
            return this;
        }
        
        public App() : base("App")
        {
        }
        
        public App(PropertyCollection properties) : base(properties) 
        {
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            
            var dataProperties = Properties.Properties("Data");

            if (dataProperties != null)
            {
                _data = new AppData(dataProperties);
            }
        }
    }
}
