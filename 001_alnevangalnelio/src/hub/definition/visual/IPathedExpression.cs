/*
 * Exposes a path expression with its data type, and a Datatize taking a definition and data type.
 */
using alnevan.galnelio.entity;

namespace alnevan.galnelio.hub.definition.visual;

public interface IPathedExpression
{
    string PathExpression();

    EntityAttributeDataType PathExpressionDataType();

    void Datatize(EntityDef entityDef, EntityAttributeDataType dataType);
}
