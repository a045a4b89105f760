/*
 * Immutable holder that names an ancestor either by level or by type; each constructor sets one of
 * the two and leaves the other null.
 */
namespace alnevan.galnelio.hub.condition
{
    public class AncestorInfo
    {
        private readonly int? _level;
        private readonly string _type;

        public AncestorInfo(int level)
        {
            _level = level;
        }
        public AncestorInfo(string type)
        {
            _type = type;
        }

        public int? AncestorLevel => _level;
        public string AncestorType => _type;
    }
}
