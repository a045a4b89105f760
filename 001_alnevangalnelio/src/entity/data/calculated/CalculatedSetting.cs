/*
 * Describes one calculated setting: a CalculationType, a data source name with its parameters, a
 * script name, a formula and a list of CalculatedTrigger entries. The Loader attribute ties the
 * type to CalculatedSettingLoader. Both constructors leave DataSourceParameters and Triggers
 * non-null. The copy constructor builds fresh collections, so adding or removing parameters or
 * triggers on the copy does not change the source's collections.
 */
using System.Collections.Generic;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter;
using alnevan.galnelio.entity.data.calculated.loader;

namespace alnevan.galnelio.entity.data.calculated
{
    [Loader(typeof(CalculatedSettingLoader))]
    public class CalculatedSetting
    {
        private long _id;
        private CalculationType _calculationType;
        private string _dataSourceName;
        private ParameterCollection _dataSourceParameters;
        private string _scriptName;

        private string _formula;
        private List<CalculatedTrigger> _triggers;

        /// <summary>
        /// Starts with empty, non-null collections so callers can add parameters and triggers right
        /// away without null checks.
        /// </summary>
        public CalculatedSetting()
        {
            Triggers = new List<CalculatedTrigger>();
            DataSourceParameters = new ParameterCollection();
        }

        /// <summary>
        /// Scalar values are assigned directly; a null argument throws a NullReferenceException on
        /// the first read of its Id.
        /// </summary>
        public CalculatedSetting(CalculatedSetting calculatedSetting)
        {
            Id = calculatedSetting.Id;
            CalculationType = calculatedSetting.CalculationType;
            DataSourceName = calculatedSetting.DataSourceName;
            ScriptName = calculatedSetting.ScriptName;
            Formula = calculatedSetting.Formula;
            // Parameters are re-added by name and value into a new collection instead of sharing
            // the source's collection; a null source collection yields an empty one.
            DataSourceParameters = new ParameterCollection();
            if (calculatedSetting.DataSourceParameters != null)
            {
                foreach (Parameter param in calculatedSetting.DataSourceParameters)
                {
                    DataSourceParameters.SetParameterValue(param.Name, param.Value);
                }
            }
            // Each trigger is duplicated through CalculatedTrigger's copy constructor, so the new
            // list holds separate trigger objects; a null source list yields an empty one.
            Triggers = new List<CalculatedTrigger>();
            if (calculatedSetting.Triggers != null)
            {
                foreach (CalculatedTrigger trigger in calculatedSetting.Triggers)
                {
                    Triggers.Add(new CalculatedTrigger(trigger));
                }
            }
        }
        
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public CalculationType CalculationType
        {
            get { return _calculationType; }
            set { _calculationType = value; }
        }

        public string DataSourceName
        {
            get { return _dataSourceName; }
            set { _dataSourceName = value; }
        }

        /// <summary>
        /// The setter accepts null, so code that assigns this property can undo the non-null state
        /// the constructors set up.
        /// </summary>
        public ParameterCollection DataSourceParameters
        {
            get { return _dataSourceParameters; }
            set { _dataSourceParameters = value; }
        }

        public string ScriptName
        {
            get { return _scriptName; }
            set { _scriptName = value; }
        }

        public string Formula
        {
            get { return _formula; }
            set { _formula = value; }
        }
        
        public List<CalculatedTrigger> Triggers
        {
            get { return _triggers; }
            set { _triggers = value; }
        }
    }
}
