using System;
using System.ComponentModel;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    /// <summary>
    /// Confirmation definition used inside prompts.
    /// </summary>
    [Bindable(BindableSupport.No)]
    public class Confirmation : Propertied
    {
        public Confirmation( string name ) :base( name){ }

        public Confirmation( PropertyCollection properties ) : base( properties ) { }

        /// <summary>
        /// Instructs user how to proceed.  This will be the action they are to take
        /// eg. 'Press to continue', 'Enter their security pin', etc.
        /// </summary>
        public string Instructions() {
            return Properties.String( "Instructions" );
        }

        public Confirmation Instructions( string instructions ) {
            Properties.String( "Instructions", instructions );

            return this;
        }

        /// <summary>
        /// Details about the confirmation.  This is the "todo" that needs to be performed for clearance.
        /// eg "Answer captcha positively", "Please enter a comment for insert" 
        /// the instructions are to give detail on what the user must do. 
        /// </summary>
        public string Details() {
            return Properties.String( "Details" );
        }

        public Confirmation Details( string details ) {
            Properties.String( "Details", details );

            return this;
        }

        /// <summary>
        /// Id of the Keypath whose data you would like to send when the if "##N" is used. If text does not
        /// have a number in the front, this will do nothing
        /// </summary>
        public string PathToConfirmText()
        {
            return Properties.String("PathToConfirmText");
        }

        public Confirmation PathToConfirmText(string pahtToConfirmText)
        {
            Properties.String("PathToConfirmText", pahtToConfirmText);

            return this;
        }

        /// <summary>
        /// Converts unlocalized instructions, details into their localized counterparts based on the 
        /// tokenizer func.
        /// </summary>
        public void Culturize( Func<string,string> tokenizer ) {
            // Details is replaced before Instructions. The tokenizer gets whatever is stored,
            // which may be null.
            Details( tokenizer( Details() ) );
            Instructions( tokenizer( Instructions() ) );
        }
    }
}
