// Placeholders for memdb namespaces (the maker's forms library) that src/ names only in using lines.
namespace memdb.forms { public class FormsPlaceholder { } }
namespace memdb.internals { public class InternalsPlaceholder { } }
namespace memdb.data { public class DataPlaceholder { } }
namespace memdb.scripting { public class ScriptingPlaceholder { } }
namespace memdb.report { public class ReportPlaceholder { } }
namespace memdb.controls.gem { public class GemPlaceholder { } }
