/*
 * Script block holding a Caption and Details text pair; Copy returns a new block built by the copy
 * constructor, which assigns both strings.
 */
namespace alnevan.galnelio.blockscript.blocks
{
	public class ShowMessage : Block
    {
        /// <summary>
        /// Key matched against BlockLoader's table.
        /// </summary>
        public override string BlockName { get { return "ShowMessage"; } }

        private string _caption;
        public string Caption { get { return _caption; } set { _caption = value; } }

        private string _details;
        public string Details { get { return _details; } set { _details = value; } }

		public ShowMessage() : base() { }

		public ShowMessage(ShowMessage showMessage)
        {
            Caption = showMessage.Caption;
            Details = showMessage.Details;
        }

        public override Block Copy()
        {
            return new ShowMessage(this);
        }
    }
}
