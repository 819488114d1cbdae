// Stand-in for the Arabic Support text fixer: only named in a `using` line, no type is used.
namespace ArabicSupport { }
