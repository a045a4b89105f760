/*
 * Holds a design definition whose ordered list of flow steps lives in a child property node named
 * "Flow", which is built lazily on the first add or rebuilt from loaded properties.
 */
using System.ComponentModel;
using alnevan.galnelio.collection;
using alnevan.galnelio.hub.definition.design.flow;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.design
{
    [Bindable( true )]
    public class Design : Propertied
    {
        private PropertiedCollection<DesignFlow> _flow;
        

        #region Flow

        public Design Flow( DesignFlow flow )
        {
            createFlow();
            _flow.Add( flow );
            return this;
        }

        [Bindable( true )]
        public IOrdered<DesignFlow> Flow()
        {
            // Returns a shared empty ordered list while no flow exists, so callers never see null.
            return _flow ?? OrderedHelper<DesignFlow>.Empty;
        }

        public Design RemoveFlow( DesignFlow flow )
        {
            _flow?.Remove( flow );
            return this;
        }

        #endregion


        private void createFlow()
        {
            // Creates the "Flow" child node only when it is first needed, so a design with no
            // flows gets no Flow node from this class.
            if( _flow == null )
                _flow = new PropertiedCollection<DesignFlow>( Properties.New( "Flow" ) );
        }


        public Design()
            : base( "Design" )
        {
        }

        public Design( PropertyCollection properties )
            : base( properties )
        {

        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Resets the cache from loaded data and leaves it null when no Flow node exists.
            _flow = Properties.Properties( "Flow" )
                ?.ToPropertiedCollection<DesignFlow>( DesignFlowFactory.Create );
        }

    }
}
