/*
 * Exposes a path with getter and setter, plus a Datatize method taking two entity definitions and
 * one attribute.
 */
namespace alnevan.galnelio.hub.definition.visual;

public interface IPathed
{
    string Path();

    void SetPath(string path);

    void Datatize(alnevan.galnelio.entity.EntityDef entityDef,
        alnevan.galnelio.entity.EntityDefAttribute entityDefAttribute, alnevan.galnelio.entity.EntityDef entityDefAttributeEntityDef);
}
