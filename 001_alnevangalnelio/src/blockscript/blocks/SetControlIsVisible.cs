/*
 * Script block naming a control, a ControlNameScope for that name and a boolean visibility flag.
 * Copy returns a new block whose copy constructor assigns all three from the source.
 */
namespace alnevan.galnelio.blockscript.blocks
{
    public class SetControlIsVisible : Block
    {

        public override string BlockName { get { return "SetControlIsVisible"; } }


        private string _controlName;
        public string ControlName { get { return _controlName; } set { _controlName = value; } }
        /// <summary>
        /// False on a block built by the parameterless constructor until it is set.
        /// </summary>
        private bool _isVisible;
        public bool IsVisible { get { return _isVisible; } set { _isVisible = value; } }

        private ControlNameScope _scope;
        public ControlNameScope Scope { get => _scope; set => _scope = value; }

        public SetControlIsVisible() : base() { }

        public SetControlIsVisible(SetControlIsVisible setControlIsVisible)
        {
            ControlName = setControlIsVisible.ControlName;
            IsVisible = setControlIsVisible.IsVisible;
            Scope = setControlIsVisible.Scope;
        }

        public override Block Copy()
        {
            return new SetControlIsVisible(this);
        }
    }
}
