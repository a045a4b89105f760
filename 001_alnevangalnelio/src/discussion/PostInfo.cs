/*
 * Property-backed model of a discussion post: its ids, message, posted time, attached files and
 * mentions. Scalar fields live in the Properties bag, and files are serialised into it as an
 * array. Mentions sit in a PropertiedCollection created on first use over a "Mentions" child of
 * the bag, with _mentions caching it. onPropertiesSet rebuilds that cache from the stored
 * properties, and Mentions() returns a shared empty ordered collection when there are no mentions.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.file;
using alnevan.galnelio.property;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.discussion
{
  public class PostInfo : Propertied
  {
    /// <summary>
    /// Null until the first mention is added, or until properties with a "Mentions" child are set.
    /// </summary>
    private PropertiedCollection<MentionInfo> _mentions;

    public long? DiscussionId()
    {
      return Properties.LongOrDefault("DiscussionId", null);
    } // method

    public PostInfo DiscussionId(long? discussionId)
    {
      Properties.Long("DiscussionId", discussionId);
      return this;
    } // method

    public FileItem[] Files()
    {
      return Properties.Deserialize<FileItem[]>("Files");
    } // method

    public PostInfo Files(FileItem[] files)
    {
      Properties.Serialize("Files", files);
      return this;
    } // method

    public long? Id()
    {
      return Properties.LongOrDefault("Id", null);
    } // method

    public PostInfo Id(long? id)
    {
      Properties.Long("Id", id);
      return this;
    } // method

    /// <summary>
    /// The first call creates the "Mentions" child in the bag; later calls reuse it.
    /// </summary>
    public PostInfo Mention(MentionInfo mention)
    {
      if (_mentions == null)
      {
        _mentions = new PropertiedCollection<MentionInfo>(Properties.New("Mentions"));
      } // if

      _mentions.Add(mention);
      return this;
    } // method

    public IOrdered<MentionInfo> Mentions()
    {
      return _mentions ?? OrderedHelper<MentionInfo>.Empty;
    } // method

    /// <summary>
    /// Appends to any mentions already present rather than replacing them. A null or empty sequence
    /// changes nothing and creates no collection.
    /// </summary>
    public PostInfo Mentions(IEnumerable<MentionInfo> mentions)
    {
      if (mentions != null && mentions.Any())
      {
        if (_mentions == null)
        {
          _mentions = new PropertiedCollection<MentionInfo>(Properties.New("Mentions"));
        } // if

        _mentions.AddRange(mentions);
      } // if

      return this;
    } // method

    /// <summary>
    /// A no-op when no mention collection exists.
    /// </summary>
    public PostInfo RemoveMention(MentionInfo mention)
    {
      _mentions?.Remove(mention);
      return this;
    } // method

    public string Message()
    {
      return Properties.String("Message");
    } // method

    public PostInfo Message(string message)
    {
      Properties.String("Message", message);
      return this;
    } // method

    public long? OriginalId()
    {
      return Properties.LongOrDefault("OriginalId", null);
    } // method

    public PostInfo OriginalId(long? originalId)
    {
      Properties.Long("OriginalId", originalId);
      return this;
    } // method

    public DateTime? PostedDateTime()
    {
      return Properties.DateTimeOrDefault("PostedDateTime", null);
    } // method

    public PostInfo PostedDateTime(DateTime? postedDateTime)
    {
      Properties.DateTime("PostedDateTime", postedDateTime);
      return this;
    } // method

    public long? RepliesToId()
    {
      return Properties.LongOrDefault("RepliesToId", null);
    } // method

    public PostInfo RepliesToId(long? repliesToId)
    {
      Properties.Long("RepliesToId", repliesToId);
      return this;
    } // method

    public PostInfo()
      : base(nameof(PostInfo)) { }

    public PostInfo(PropertyCollection properties)
      : base(properties) { }

    /// <summary>
    /// Resets the cache from the new properties; it becomes null when they hold no "Mentions"
    /// child.
    /// </summary>
    protected override void onPropertiesSet()
    {
      base.onPropertiesSet();

      _mentions = Properties
        .Properties("Mentions")?
        .ToPropertiedCollection<MentionInfo>();
    } // method
  } // class
} // namespace
