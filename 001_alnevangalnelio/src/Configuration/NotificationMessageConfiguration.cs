/*
 * Data holder for the message sent for one notification operation. It holds subject and body text,
 * a separate subject and body for multi-file uploads, a target file link, and an EntityKey. A new
 * instance starts with an empty EntityKey. The copy constructor copies all text values and uses
 * copyKeys to decide whether the key is cloned or replaced by a new empty one.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.configuration
{
      public class NotificationMessageConfiguration
      {
          private NotificationOperationType _notificationOption;
          private EntityKey _key;
          private string _subject;
          private string _body;
          private string _multiFileUploadBody;
          private string _multiFileUploadSubject;
          private string _targetFileLink;


          public NotificationMessageConfiguration()
          {
              Key = new EntityKey();
          }

          /// <summary>
          /// The copy never shares the source's key object. With copyKeys true and a non-null
          /// source key, it builds a separate EntityKey from that key. Any other case, including a
          /// null source key, gives a fresh empty key. String values are copied by reference, which
          /// is harmless because strings cannot change in place.
          /// </summary>
          public NotificationMessageConfiguration(NotificationMessageConfiguration notificationMessageConfiguration, bool copyKeys)
          {
              NotificationOption = notificationMessageConfiguration.NotificationOption;
              Subject = notificationMessageConfiguration.Subject;
              Body = notificationMessageConfiguration.Body;
              MultiFileUploadBody = notificationMessageConfiguration.MultiFileUploadBody;
              MultiFileUploadSubject = notificationMessageConfiguration.MultiFileUploadSubject;
              TargetFileLink = notificationMessageConfiguration.TargetFileLink;

              Key = copyKeys && notificationMessageConfiguration.Key != null ? new EntityKey(notificationMessageConfiguration.Key) : new EntityKey();
          }

          public NotificationOperationType NotificationOption
          {
              get { return _notificationOption; }
              set { _notificationOption = value; }
          }

          public EntityKey Key
          {
              get { return _key; }
              set { _key = value; }
          }

          public string Subject
          {
              get { return _subject; }
              set { _subject = value; }
          }

          public string Body
          {
              get { return _body; }
              set { _body = value; }
          }

          public string MultiFileUploadBody
          {
              get { return _multiFileUploadBody; }
              set { _multiFileUploadBody = value; }
          }

          public string MultiFileUploadSubject
          {
              get { return _multiFileUploadSubject; }
              set { _multiFileUploadSubject = value; }
          }

          public string TargetFileLink
          {
              get { return _targetFileLink; }
              set { _targetFileLink = value; }
          }


      }

}
