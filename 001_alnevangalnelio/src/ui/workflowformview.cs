/*
 * A View whose Type both constructors set to ViewType.WorkflowForm, the second after copying
 * another view through the View copy constructor.
 */
namespace alnevan.galnelio.ui
{
    public class WorkflowFormView : View
    {
        public WorkflowFormView()
        {
            Type = ViewType.WorkflowForm;
        }

        public WorkflowFormView(View view)
            : base(view)
        {
            // Set after base(view) has copied the source's Type, so this value replaces whatever
            // type the source view had.
            Type = ViewType.WorkflowForm;
        }
    }
}
