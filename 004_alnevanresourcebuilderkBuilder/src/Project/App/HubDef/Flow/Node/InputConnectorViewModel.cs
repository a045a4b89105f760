/*
 * Positional view model for a connector's input end, keeping a WPF Point in Position alongside
 * separate X and Y values, plus the link it belongs to in Connection. Position and X/Y are stored
 * independently, so setting one does not update the other. Each setter notifies only on a real
 * change.
 */
using System.ComponentModel;
using System.Windows;

namespace alnevan.resourcebuilder.kBuilder.Project.App.HubDef.Flow.Node
{
    public class InputConnectorViewModel : Core.ViewModel, IPositionalViewModel
    {
        private Point _position;
        private double _x;
        private double _y;

        [System.ComponentModel.Browsable(false)]
        public override string Name { get => string.Empty;
            set { } 
        }

        [System.ComponentModel.Browsable(false)]
        public Point Position { get => _position; 
            set
            {
                if (_position != value)
                {
                    _position = value;
                    NotifyOfPropertyChange(nameof(Position));
                }
            }
        }
        [System.ComponentModel.Browsable(false)]
        public double X { get => _x; 
            set
            {
                if (_x != value)
                {
                    _x = value;
                    NotifyOfPropertyChange(nameof(X));
                }
            }
        }
        [System.ComponentModel.Browsable(false)]
        public double Y { get => _y;
            set
            {
                if (_y != value)
                {
                    _y = value;
                    NotifyOfPropertyChange(nameof(Y));
                }
            }
        }
        /// <summary>
        /// A plain auto-property with no change notification, so bindings are not told when it is
        /// reassigned.
        /// </summary>
        public ConnectorNodeViewModel Connection { get; set; }

    }
}
