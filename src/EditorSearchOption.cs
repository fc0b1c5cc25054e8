/*
 * Three search modes; All is 0, so a default value selects All.
 */
namespace rental
{
    public enum EditorSearchOption
    {
        All=0,
        Input = 1,
        Empty = 2
    }
   
}
