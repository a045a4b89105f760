/*
 * Builds the EntityData for saving a new post from a PostInfo. The post entity comes from the
 * injected factory. It is then linked by id, as existing records, to its discussion, original post
 * and replied-to post. It also gets file references, mention entities from the injected generator,
 * and a posted time. A null PostInfo or a missing factory gives null.
 */
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.file;
using alnevan.galnelio.reference;
using System;
using System.Linq;

namespace alnevan.galnelio.discussion
{
  public class PostInfoEntityDataGenerator : IPostInfoEntityDataGenerator
  {
    private readonly string _domainKey;
    private readonly IEntityDataFactory _entityDataFactory;
    private readonly IMentionInfoEntityDataGenerator _mentionInfoEntityDataGenerator;

    public PostInfoEntityDataGenerator(IEntityDataFactory entityDataFactory, string domainKey, IMentionInfoEntityDataGenerator mentionInfoEntityDataGenerator)
    {
      _entityDataFactory = entityDataFactory;
      _domainKey = domainKey;
      _mentionInfoEntityDataGenerator = mentionInfoEntityDataGenerator;
    } // constructor

    public EntityData Create(PostInfo info)
    {
      if (info == null || _entityDataFactory == null)
      {
        return null;
      } // if

      var post = _entityDataFactory.Create("alnevan_Discussions.Post");

      if (info.DiscussionId() != null)
      {
        // The discussion stub links back to the post both in its Posts list and as RecentPost, and
        // the post links to the stub, so the two entities reference each other.
        var discussion = new EntityData("alnevan_Discussions.Discussion")
          .Id(info.DiscussionId().Value)
          .Add("Posts", post, EntityAttributeDataItemState.Existing);

        discussion.Replace("RecentPost", post);

        post.Add("Discussion", discussion, EntityAttributeDataItemState.Existing);
      } // if

      var files = info.Files();
      if ((files != null) && (files.Any()))
      {
        // Each file becomes a reference built with the configured domain key and a fixed
        // PreviewStatusId.
        var sourceFiles = files.Select(f =>
          ReferenceHelper
            .CreateReference(f, 0, _domainKey, false, true)
            .Integer("PreviewStatusId", 5)
        ).ToArray();

        post.Add("OutwardReferences", sourceFiles, EntityAttributeDataItemState.Existing);
      } // if

      // With no mention generator, mentions are not written.
      if (_mentionInfoEntityDataGenerator != null)
      {
        var mentions = info.Mentions();
        if ((mentions != null) && mentions.Any())
        {
          var mentionEntities = mentions
            .Select(_mentionInfoEntityDataGenerator.Create)
            .ToArray();

          post.Add("Mentions", mentionEntities, EntityAttributeDataItemState.Existing);
        } // if
      } // if

      post.String("Message", info.Message());

      if (info.OriginalId() != null)
      {
        post.Add("Original", new EntityData("alnevan_Discussions.Post").Id(info.OriginalId().Value), EntityAttributeDataItemState.Existing);
      } // if

      // A post with no posted time gets the current UTC time at generation.
      post.DateTime("PostedDateTime", info.PostedDateTime() ?? DateTime.UtcNow);

      if (info.RepliesToId() != null)
      {
        post.Add("RepliesTo", new EntityData("alnevan_Discussions.Post").Id(info.RepliesToId().Value), EntityAttributeDataItemState.Existing);
      } // if

      return post;
    } // method
  } // class
} // namespace
