// Placeholders for outside namespaces that src/ names only in using lines (no member of them is used).
namespace SeasonWorkshop { public class Placeholder { } }
namespace SeasonWorkshop.Property { public class Placeholder { } }
namespace SeasonWorkshop.Report { public class Placeholder { } }
namespace SeasonWorkshop.Document { public class Placeholder { } }
namespace SeasonWorkshop.objects.control { public class Placeholder { } }
namespace SeasonWorkshop.Component.Core { public class Placeholder { } }
namespace SeasonWorkshopDrawing { public class Placeholder { } }
namespace SeasonWorkshopDrawing.Info { public class Placeholder { } }
namespace GemBox.Spreadsheet { public class Placeholder { } }
namespace EvraTro { public class Placeholder { } }
namespace CorpWSControl { public class Placeholder { } }
namespace StocktakeWinForm { public class Placeholder { } }
namespace ReportPrintTool { public class Placeholder { } }
namespace EvlaVia.Common { public class Placeholder { } }
