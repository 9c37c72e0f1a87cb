/*
 * Holds the program's version string as a public instance field.
 */
namespace BookKeeping
{
    class VERSION_CTR
    {
        public string version = "1.0.4";
    }
}
