/*
 * Two naming modes; Origin is 0, so a default value reads as Origin.
 */
namespace rental
{
    public enum NamingType
    {
        Origin = 0,
        Stock = 1

    }
}
