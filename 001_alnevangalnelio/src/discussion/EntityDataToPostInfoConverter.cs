/*
 * Turns a post EntityData into a PostInfo. Linked discussion, original and replied-to entities are
 * reduced to their ids, mentions go through an injected converter, and attached files are
 * collected from the outward references. Each linked id is copied only when the entity is present
 * and its id is positive, so a record with none of them yields a PostInfo holding just its
 * message. The default constructor wires a mention converter that itself uses a contact converter.
 */
using alnevan.galnelio.contact;
using alnevan.galnelio.file;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.file;
using FileHelper = alnevan.galnelio.hub.file.FileHelper;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.discussion
{
  public class EntityDataToPostInfoConverter : IConverter<EntityData, PostInfo>
  {
    private readonly IConverter<EntityData, MentionInfo> _entityDataToMentionInfoConverter;

    public EntityDataToPostInfoConverter()
      : this(new EntityDataToMentionInfoConverter(new EntityDataToContactInfoConverter())) { }

    public EntityDataToPostInfoConverter(IConverter<EntityData, MentionInfo> entityDataToMentionInfoConverter)
    {
      _entityDataToMentionInfoConverter = entityDataToMentionInfoConverter;
    } // constructor

    public PostInfo Convert(EntityData source)
    {
      if (source == null)
      {
        return null;
      } // if

      var original = source.Entity("Original");
      var repliesTo = source.Entity("RepliesTo");

      var destination = new PostInfo()
        .Message(source.String("Message"));

      var sourceDiscussion = source.Entity("Discussion");
      if (sourceDiscussion != null)
      {
        if (sourceDiscussion.Id() > 0)
        {
          destination.DiscussionId(sourceDiscussion.Id());
        } // if
      } // if

      if (source.Id() > 0)
      {
        destination.Id(source.Id());
      } // if

      if (original != null)
      {
        if (original.Id() > 0)
        {
          destination.OriginalId(original.Id());
        } // if
      } // if

      if (repliesTo != null)
      {
        if (repliesTo.Id() > 0)
        {
          destination.RepliesToId(repliesTo.Id());
        } // if
      } // if

      // With no mention converter, mentions are left out.
      if (_entityDataToMentionInfoConverter != null)
      {
        var sourceMentions = source.Entities("Mentions");
        if (sourceMentions != null && sourceMentions.Any())
        {
          // Each source mention goes through the mention converter.
          destination.Mentions(sourceMentions.Select(_entityDataToMentionInfoConverter.Convert));
        } // if
      } // if

      var sourceFiles = source.Entities("OutwardReferences");
      if (sourceFiles != null && sourceFiles.Any())
      {
        var files = new List<FileItem>();

        // Each outward reference contributes only its nested SourceFile entity. References without
        // one, and those for which the helper returns null, are skipped.
        foreach (var sourceFile in sourceFiles)
        {
          var sourceFileEntity = sourceFile.Entity("SourceFile");
          if (sourceFileEntity != null)
          {
            var file = FileHelper.CreateSourceFileFromEntityData(sourceFileEntity);
            if (file != null)
            {
              files.Add(file);
            } // if
          } // if
        } // foreach

        // When nothing survives, Files stays unset rather than being set to an empty array.
        if (files.Count > 0)
        {
          destination.Files(files.ToArray());
        } // if
      } // if

      return destination;
    } // method
  } // class
} // namespace
