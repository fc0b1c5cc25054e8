// Stand-in for SeasonWorkshop.lic.Licence (the maker's licence code): it holds no licence, so Company stays empty.
namespace SeasonWorkshop.lic
{
    public static class Licence
    {
        public static string Company { get { return ""; } }
    }
}
