// Stand-in for EvlaViaCore, the older name of the SeasonWorkshopCore library: the same types under the old name,
// so that values pass between the two (src/ hands EvlaViaCore values to SeasonWorkshopCore-typed members).
namespace EvlaViaCore.General
{
    public class Message : SeasonWorkshopCore.General.Message { }
}

namespace EvlaViaCore.Database
{
    public class CommandInfo : SeasonWorkshopCore.Database.CommandInfo
    {
        public CommandInfo() { }
        public CommandInfo(string pCommandText, SeasonWorkshopCore.Database.CommandType pType, bool pUseAutoID) : base(pCommandText, pType, pUseAutoID) { }
    }

    public static class CommandType
    {
        public const SeasonWorkshopCore.Database.CommandType Text = SeasonWorkshopCore.Database.CommandType.Text;
        public const SeasonWorkshopCore.Database.CommandType Update = SeasonWorkshopCore.Database.CommandType.Update;
    }
}

namespace EvlaViaCore { public class Placeholder { } }
namespace EvlaViaCore.Extensions { public class Placeholder { } }
namespace EvlaViaCore.Extensions.Date { public class Placeholder { } }
