/*
 * Defines the flow steps a design can hold and the factory that rebuilds them from stored
 * properties. DesignFlow supplies the shared Label getter. The generic DesignFlow<T> adds a Label
 * setter that returns the concrete step type for chaining, and Approve and StepTo each add one
 * editable setting. DesignFlowFactory maps a stored node name back to the matching class.
 */
using System.ComponentModel;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.design.flow
{
    [Bindable( true )]
    public class Approve : DesignFlow<Approve>
    {
        [Bindable( true )]
        [ApprovalEditor]
        [DisplayLabel]
        public string Approval()
        {
            return Properties.String( "Approval" );
        }

        public Approve Approval( string approval )
        {
            Properties.String( "Approval", approval );
            return this;
        }

        public Approve()
            : base( "Approve" )
        {

        }

        public Approve( PropertyCollection properties )
            : base( properties )
        {
        }
    }

    /// <summary>
    /// The Label getter lives here so that code holding the non-generic base can read it; the
    /// setter sits in the generic subclass.
    /// </summary>
    public abstract class DesignFlow : Propertied
    {
        #region Label

        [Bindable( true )]
        [LabelEditor]
        public string Label()
        {
            return Properties.String( "Label" );
        }

        #endregion

        protected DesignFlow( string name )
            : base( name )
        {

        }

        protected DesignFlow( PropertyCollection properties )
            : base( properties )
        {

        }
    }

    public abstract class DesignFlow<TDesignFlow> : DesignFlow
        where TDesignFlow : DesignFlow
    {
        #region Label

        /// <summary>
        /// TDesignFlow must be the deriving class itself, as with Approve and StepTo; otherwise the
        /// as cast returns null and chaining stops working.
        /// </summary>
        public TDesignFlow Label( string label )
        {
            Properties.String( "Label", label );
            return this as TDesignFlow;
        }

        #endregion

        protected DesignFlow( string name )
            : base( name )
        {

        }

        protected DesignFlow( PropertyCollection properties )
            : base( properties )
        {

        }
    }

    public static class DesignFlowFactory
    {
        public static DesignFlow Create( PropertyCollection properties )
        {
            // Chooses the class by the stored node name, which must equal the name the
            // parameterless constructors pass, such as "StepTo"; any other name yields null.
            switch( properties.PropertyName )
            {
                case "Approve": return new Approve( properties );
                case "StepTo": return new StepTo( properties );


                default: return null;
            }
        }
    }
    [Bindable( true )]
    public class StepTo : DesignFlow<StepTo>
    {
        [Bindable( true )]
        [StepEditor]
        [DisplayLabel]
        public string Step()
        {
            return Properties.String( "Step" );
        }
        public StepTo Step(string step)
        {
            Properties.String( "Step", step );
            return this;
        }

        public StepTo()
            : base( "StepTo" )
        {

        }

        public StepTo( PropertyCollection properties )
            : base( properties )
        {
        }
    }
}
