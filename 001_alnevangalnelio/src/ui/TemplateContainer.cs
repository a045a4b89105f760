/*
 * Wraps a single Control. The copy constructor clones that control through Control's copy
 * constructor when one is present and otherwise leaves Control null, as the parameterless
 * constructor also does.
 */
namespace alnevan.galnelio.ui
{
    public class TemplateContainer
    {
        #region Constructor
        
        public TemplateContainer()
        {
        }

        public TemplateContainer(TemplateContainer templateContainer)
        {
            if (templateContainer.Control != null)
            {
                this.Control = new Control(templateContainer.Control);
            }
        }

        #endregion

        #region Properties

        public Control Control
        {
            get { return _control; }
            set { _control = value; }
        }

        #endregion

        #region Fields

        private Control _control;

        #endregion
    }
}
