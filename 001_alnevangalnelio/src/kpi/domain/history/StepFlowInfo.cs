/*
 * Wraps a property collection to describe one step transition, storing the from and to step labels
 * under the StepLabel and StepToLabel keys.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.kpi.domain.history
{
    public class StepFlowInfo : Propertied
    {
        public string StepLabel()
        {
            return Properties.String("StepLabel");
        }

        /// <summary>
        /// Setters return this so calls can be chained, for example new
        /// StepFlowInfo().StepLabel(a).StepToLabel(b).
        /// </summary>
        public StepFlowInfo StepLabel(string stepLabel)
        {
            Properties.String("StepLabel", stepLabel);
            return this;
        }

        public string StepToLabel()
        {
            return Properties.String("StepToLabel");
        }

        public StepFlowInfo StepToLabel(string stepToLabel)
        {
            Properties.String("StepToLabel", stepToLabel);
            return this;
        }

        #region Constructors

        public StepFlowInfo() : base("StepFlowInfo")
        {
        }

        /// <summary>
        /// Wraps an existing property collection, so the getters read whatever label keys it
        /// already holds.
        /// </summary>
        public StepFlowInfo(PropertyCollection properties)
            : base(properties)
        {
        }

        #endregion
    }
}
