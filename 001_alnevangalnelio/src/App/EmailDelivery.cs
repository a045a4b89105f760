/*
 * Holds an email's subject and body text. Both properties carry a LabelEditor mark alongside
 * Bindable, and the copy constructor assigns the two strings from the source.
 */
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
    [Bindable(true)]
    public class EmailDelivery
    {
        private string _subject;

        private string _body;

        public EmailDelivery()
        {
        }

        public EmailDelivery(EmailDelivery emailDelivery)
        {
            this.Subject = emailDelivery.Subject;
            this.Body = emailDelivery.Body;
        }

        /// <summary>
        /// LabelEditor comes from the resource builder attributes; this class only declares it.
        /// </summary>
        [Bindable(true), LabelEditor]
        public string Subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        [Bindable(true), LabelEditor]
        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }
    }
}
