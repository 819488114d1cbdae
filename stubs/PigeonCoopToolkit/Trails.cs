// Stand-in for Pigeon Coop Toolkit's trail effects: only named in a `using` line, no type is used.
namespace PigeonCoopToolkit.Effects.Trails { }
