/*
 * Mixes integer hash codes by rotating and adding, and folds three or four values together
 * pairwise from left to right.
 */
namespace alnevan.galnelio.utility
{
    public static class HashCodeHelper
    {
        public static int Combine(int h1, int h2)
        {
            unchecked
            {
                // Addition binds before XOR, so h1=1, h2=2 gives (32+1)^2 = 35.
                return ((h1 << 5) | (int)((uint)h1 >> 27)) + h1 ^ h2;
            }
        }

        public static int Combine(int h1, int h2, int h3)
        {
            return Combine(Combine(h1, h2), h3);
        }

        public static int Combine(int h1, int h2, int h3, int h4)
        {
            return Combine(Combine(Combine(h1, h2), h3), h4);
        }
    }
}
