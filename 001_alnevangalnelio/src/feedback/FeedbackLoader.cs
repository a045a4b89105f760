/*
 * Maps Feedback objects to and from XML through LoaderBase, which receives "Feedback" as the
 * element name and "Feedbacks" as the list name. createFromXml fills a supplied Feedback from
 * child values and appends one FeedbackOperation per Operation element. createXml writes the same
 * fields back and adds an Operations element only when there are operations. Both directions use
 * the names in Xml, so a written feedback reads back with the same fields.
 */
using System;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;

namespace alnevan.galnelio.feedback
{
    public class FeedbackLoader : LoaderBase<Feedback>
    {
        public FeedbackLoader()
            : base(Xml.Feedback, Xml.Feedbacks)
        {
        }

        protected override void createFromXml(XElement feedbackXml, Feedback feedback)
        {
            feedback.Id = feedbackXml.GetInt(Xml.Id);
            feedback.Comment = feedbackXml.GetString(Xml.Comment);
            feedback.Created = feedbackXml.GetDateTime(Xml.Created);
            feedback.Domain = feedbackXml.GetString(Xml.Domain);
            feedback.Environment = feedbackXml.GetString(Xml.Environment);
            feedback.Username = feedbackXml.GetString(Xml.Username);
            feedback.Closed = feedbackXml.GetBool(Xml.Closed);
            feedback.Impact = feedbackXml.GetString(Xml.Impact);
            
            // When there is no Operations element, nothing is appended. Because entries are
            // appended, any operations already present in feedback.Operations are kept, and that
            // list must be non-null.
            XElement operations = feedbackXml.Element(Xml.Operations);
            if (operations != null)
            {
                foreach (XElement operation in operations.Elements(Xml.Operation))
                {
                    string action = operation.GetString(Xml.Action);
                    DateTime time = operation.GetDateTime(Xml.Time);
                    string username = operation.GetString(Xml.Username);

                    FeedbackOperation feedbackOperation = new FeedbackOperation
                    {
                        Action = action,
                        Time = time,
                        UserName = username
                    };

                    feedback.Operations.Add(feedbackOperation);
                }
            }
        }

        protected override void createXml(Feedback feedback, XElement feedbackXml)
        {
            feedbackXml.SetValue(Xml.Id, feedback.Id);
            feedbackXml.SetValue(Xml.Impact, feedback.Impact);
            feedbackXml.SetValue(Xml.Comment, feedback.Comment);
            feedbackXml.SetValue(Xml.Created, feedback.Created);
            feedbackXml.SetValue(Xml.Domain, feedback.Domain);
            feedbackXml.SetValue(Xml.Environment, feedback.Environment);
            feedbackXml.SetValue(Xml.Username, feedback.Username);
            feedbackXml.SetValue(Xml.Closed, feedback.Closed);

            // A null or empty list writes no Operations element; reading that XML back produces no
            // operations, so the round trip matches.
            if (feedback.Operations != null && feedback.Operations.Count > 0)
            {
                XElement operations = new XElement(Xml.Operations);
                foreach (FeedbackOperation feedbackOperation in feedback.Operations)
                {
                    XElement operation = new XElement(Xml.Operation);
                    operation.SetValue(Xml.Action, feedbackOperation.Action);
                    operation.SetValue(Xml.Time, feedbackOperation.Time);
                    operation.SetValue(Xml.Username, feedbackOperation.UserName);

                    operations.Add(operation);
                }

                feedbackXml.Add(operations);

            }
        }

        /// <summary>
        /// Element names shared by reading and writing; changing one stops previously written XML
        /// from loading that field.
        /// </summary>
        private static class Xml
        {
            public const string Feedback = "Feedback";
            public const string Feedbacks = "Feedbacks";

            public const string Id = "Id";
            public const string Username = "Username";
            public const string Domain = "Domain";
            public const string Comment = "Comment";
            public const string Created = "Created";
            public const string Environment = "Environment";
            public const string Closed = "Closed";
            public const string Operations = "Operations";
            public const string Operation = "Operation";
            public const string Time = "Time";
            public const string Action = "Action";
            public const string Impact = "Impact";
        }
    }

}
