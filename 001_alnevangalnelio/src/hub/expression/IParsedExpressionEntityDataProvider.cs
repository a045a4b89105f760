/*
 * Exposes an array of entity records to the expression-parsing code.
 */
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.expression
{
    public interface IParsedExpressionEntityDataProvider
    {
        EntityData[] EntityDatas { get; }
    }
}
