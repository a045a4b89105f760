using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity.cost
{
    /// <summary>
    ///     A unit that is a composite of other props
    /// </summary>
    public interface IEntityDefCostCompositeUnit : IPropertied
    {
        /// <summary>
        ///     Holds the label for the unit. Will use any custom logic for generating unit string
        /// </summary>
        /// <returns></returns>
        string Label();

        /// <summary>
        ///     Replaces all property values which are token values with resolved ones
        /// </summary>
        /// <param name="tokenizer"></param>
        void Culturize(Func<string, string> tokenizer);
    }
}
