/*
 * Maps a file entity onto its target and carries its markups over. onMap acts only when the source
 * attribute is named CurrentFile and has a value. It first reads any markups already on the
 * target, then maps owned attributes with Guid and Markups excluded. After that it gives the
 * target a fresh Guid, merges markups through MergeMarkups, stamps the Guid onto the resulting
 * markups and sets PreviewStatusId. A MarkupFile found on the source is applied last.
 */
using alnevan.galnelio.hub.context;
using alnevan.galnelio.hub.definition.mapping;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.entity;
using System;

namespace alnevan.galnelio.hub.mapping;

public class FileDataHandler(IMappingHandler next, alnevan.galnelio.hub.definition.mapping.Mapping mapping, EntityDefAttribute fromAttribute, EntityDefAttribute toAttribute, IRuntimeMappingContext mappingContext = null) : EntityHandler(next, mapping, fromAttribute, toAttribute, mappingContext) {
  private EntityData getMarkups(EntityData entityData) {
    if (entityData.HasAttribute("Markups") && !entityData.IsEmpty("Markups")) {
      return entityData.Entity("Markups");
    }
    return null;
  }
  protected override void onMap(IRuntimeMappingContext mappingContext) {
    if (From != null && mappingContext.From.HasAttribute(From.Name) && !mappingContext.From.IsEmpty(From.Name)) {
      if (From.Name != "CurrentFile") {
        return;
      }

      // The target's existing markups are read before mapOwned runs, so MergeMarkups can still
      // combine them with the incoming markups.
      EntityData existingMarkups = null;

      if (mappingContext.To.HasAttribute(To.Name) && !mappingContext.To.IsEmpty(To.Name)) {
        existingMarkups = getMarkups(mappingContext.To.Entity(To.Name));   
      }

      // Guid and Markups are left out of the owned mapping because both are set explicitly further
      // down.
      mappingContext.MappingExcludes = "Guid,Markups";
      mapOwned(mappingContext);

      if (mappingContext.To != null && mappingContext.To.HasAttribute(To.Name)) {
        var fromEntity = mappingContext.From.Entity(From.Name);
        var toEntity = mappingContext.To.Entity(To.Name);

        // Entity might exist if the entity is selected by a map filter
        mappingContext.To.Add("Files", mappingContext.To.Entity(To.Name), EntityAttributeDataItemState.Loaded);

        // Every map gives the target a new Guid, and the same value is written as FileGuid on its
        // markups.
        var fileGuid = Guid.NewGuid();

        toEntity.Guid("Guid", fileGuid);
        MergeMarkups(mappingContext, fromEntity, toEntity, existingMarkups);

        var files = getMarkups(toEntity);

        if (files != null) {
          files.String("FileGuid", fileGuid.ToString());
        }

        // A target that is not yet persisted gets PreviewStatusId 2. A persisted target copies the
        // source's value only when the source has a non-empty one; otherwise it keeps its own.
        if (!toEntity.IsPersisted) {
          toEntity.Integer("PreviewStatusId", 2L);
        }
        else {
          if (fromEntity.HasAttribute("PreviewStatusId") && !fromEntity.IsEmpty("PreviewStatusId")) {
            toEntity.Integer("PreviewStatusId", fromEntity.Integer("PreviewStatusId"));
          }
        }

        // This runs after MergeMarkups, so a MarkupFile on the source replaces whatever
        // MergeMarkups left there.
        if (fromEntity.HasAttribute("MarkupFile")) {
          toEntity.Replace("MarkupFile", fromEntity.Entity("MarkupFile"));
        }
      }
    }
  }
  /// <summary>
  /// Chooses the result by which side has markups. Only incoming or only existing gives a copy.
  /// Both are merged by the context. Neither leaves the target untouched. When there is a result,
  /// it replaces Markups, MarkupFile is replaced with no value, and HasMarkups is set.
  /// </summary>
  protected void MergeMarkups(IRuntimeMappingContext context, EntityData fromEntity, EntityData toEntity, EntityData existingMarkups) {
    EntityData incomingMarkups = null;
    EntityData currentMarkups = existingMarkups;
    EntityData resultMarkups = null;

    string markupsName = "Markups";
    if (fromEntity.HasAttribute(markupsName) && !fromEntity.IsEmpty(markupsName)) {
      incomingMarkups =  fromEntity.Entity("Markups");
    }

    if (incomingMarkups != null && currentMarkups == null) {
      resultMarkups = this.copyMarkup(incomingMarkups);
    }
    else if (incomingMarkups == null && currentMarkups != null) {
      resultMarkups = this.copyMarkup(currentMarkups);
    }
    else if (incomingMarkups != null && currentMarkups != null) {
      resultMarkups = context.MergeMarkups(incomingMarkups, currentMarkups);
    }

    if (resultMarkups != null) {
      toEntity.Replace("Markups", resultMarkups);
      toEntity.Replace("MarkupFile");
      toEntity.Boolean("HasMarkups", true);
    }
  }

  /// <summary>
  /// The copy keeps only FileGuid and Markup; any other attributes of the source markup are
  /// dropped.
  /// </summary>
  private EntityData copyMarkup(EntityData markupEntityData) {
    var markup = new EntityData("alnevan_Core.alnevan_PdfMarkup");
    markup.String("FileGuid", markupEntityData.String("FileGuid"));
    markup.String("Markup", markupEntityData.String("Markup"));
    return markup;
  }
}
