/*
 * Shapes for publish requests between dev groups. CreatePublishRequest is the body the client
 * posts to open one, listing reviewers and apps. PublishRequest is what the service returns,
 * nesting reviewers with votes, per-app source and target revision ids, and discussion threads
 * that hold comments. The constructors pre-create the lists so a new or deserialized object can be
 * filled without null checks, though an object initializer can still replace them.
 */
using System;
using System.Collections.Generic;

namespace AppRepository.Client.Model
{
    public class CreatePublishRequest
    {
        public string SourceDevGroupName { get; set; }
        public string TargetDevGroupName { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public long ProjectId { get; set; }
        public List<string> OptionalReviewers { get; set; }
        public List<string> RequiredReviewers { get; set; }
        public List<PublishApp> Apps { get; set; }
        /// <summary>
        /// Starts with empty lists; the client's CreatePublishRequest call replaces all three with
        /// the caller's lists through its initializer.
        /// </summary>
        public CreatePublishRequest()
        {
            Apps = new List<PublishApp>();
            OptionalReviewers = new List<string>();
            RequiredReviewers = new List<string>();
        }
    }

    public class PublishRequest
    {
        public long Id { get; set; }        
        public string Username { get; set; }
        public string SourceDevGroupName { get; set; }
        public string TargetDevGroupName { get; set; }
        public string ProjectName { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string Status { get; set; }
        public DateTime CreatedTimestamp { get; set; }
        public DateTime LastModifiedTimestamp { get; set; }

        public List<PublishRequestReviewer> Reviewers { get; set; }
        public List<PublishRequestAppRevision> AppRevisions { get; set; }
        public List<PublishRequestThread> Threads { get; set; }

        /// <summary>
        /// Because these lists exist up front, a response that omits reviewers, revisions or
        /// threads still yields empty collections instead of null.
        /// </summary>
        public PublishRequest()
        {
            Reviewers = new List<PublishRequestReviewer>();
            AppRevisions = new List<PublishRequestAppRevision>();
            Threads = new List<PublishRequestThread>();
        }
    }
    public class PublishRequestReviewer
    {
        public long Id { get; set; }
        public string Username { get; set; }
        public string ReviewerType { get; set; }
        public string Vote { get; set; }
    }
    public class PublishRequestAppRevision
    {
        public long Id { get; set; }
        public string AppName { get; set; }
        public bool IsActive { get; set; }
        public long SourceAppRevisionId { get; set; }
        public long TargetAppRevisionId { get; set; }
        public DateTime LastModifiedTimestamp { get; set; }
    }
    public class PublishRequestThread
    {
        public long Id { get; set; }
        public string AppName { get; set; }
        public string OriginatorUsername { get; set; }
        public long SourceAppRevisionId { get; set; }
        public string Status { get; set; }
        public DateTime LastModifiedTimestamp { get; set; }

        /// <summary>
        /// Unlike the lists in PublishRequest, Comments gets no constructor default and is null
        /// until set or deserialized.
        /// </summary>
        public List<PublishRequestThreadComment> Comments { get; set; }
    }
    public class PublishRequestThreadComment
    {
        public long Id { get; set; }
        public string Username { get; set; }
        public string Comment { get; set; }
        public DateTime LastModifiedTimestamp { get; set; }
    }
}
