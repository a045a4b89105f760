/*
 * Pairs a parameterless getter with a same-named setter for IsDomainScoped and EntityDef, setters
 * returning covariant T for chaining; Datatize matches IPathed.Datatize's three arguments.
 */
namespace alnevan.galnelio.hub.definition.visual;

public interface ICostCodeIndexSelect<out T>
{
    string Path();

    void Datatize(alnevan.galnelio.entity.EntityDef entityDef,
        alnevan.galnelio.entity.EntityDefAttribute entityDefAttribute, alnevan.galnelio.entity.EntityDef entityDefAttributeEntityDef);

    bool IsDomainScoped();

    T IsDomainScoped(bool isDomainScoped);

    string EntityDef();

    T EntityDef(string entityDef);

    alnevan.galnelio.hub.condition.Condition FilterConditions();

    T FilterCondition(alnevan.galnelio.hub.condition.Condition condition);
}
