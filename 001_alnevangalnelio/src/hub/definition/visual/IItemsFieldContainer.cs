using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// An items field made of further items fields, enumerated in display order.
    /// </summary>
    public interface IItemsFieldContainer : IEnumerable<IItemsField>
    {
    }
}
