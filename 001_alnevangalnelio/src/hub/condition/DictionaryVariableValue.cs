/*
 * Pairs a variable definition, which is passed to the base, with a dictionary entry that holds its
 * value; only this class or a subclass can replace the entry.
 */
using alnevan.galnelio.hub.definition.variable;

namespace alnevan.galnelio.hub.condition
{
    public class DictionaryVariableValue : VariableValue
    {
        public DictionaryValueDictionaryEntry ValueDictionary { get; protected set;  }

        public DictionaryVariableValue(Variable definition, DictionaryValueDictionaryEntry valueDictionary) :
            base(definition)
        {
            ValueDictionary = valueDictionary;
        }   
    }
}
