/*
 * Positional view model with the fixed name Create Connector, holding X and Y coordinates that are
 * hidden from property browsing and raise a change notification only when the new value differs.
 */
using alnevan.galnelio.hub.definition;
using alnevan.resourcebuilder.kBuilder.Core;


namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Flow.Node
{
    public sealed class CreateConnectorViewModel : ViewModel, IPositionalViewModel
    {
        private double _x;
        private double _y;

        public override string Name { get => "Create Connector";
            set { }
        }
        [System.ComponentModel.Browsable(false)]
        public double X
        {
            get => _x; 
            // The comparison uses !=, so assigning NaN notifies every time because NaN never
            // equals itself.
            set { if (_x != value)
                {
                    _x = value;
                    NotifyOfPropertyChange(nameof(X));
                }
                    
            }
        }
        [System.ComponentModel.Browsable(false)]
        public double Y
        {
            get => _y; set 
            {
                if (_y != value)
                {
                    _y = value;
                    NotifyOfPropertyChange(nameof(Y));
                }

            }
        }
    }
}
