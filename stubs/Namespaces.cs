// Stand-ins for namespaces that the first commit names only in `using` lines (outside
// assets and SDKs whose types it never uses): empty declarations.
namespace GameDataEditor { }
namespace HiddenObjective { }
namespace SmartFoxClientAPI.Data { }
namespace TranslateSystem { }
