// Stand-in for Crosstales' Bad Word Filter (Crosstales.BadWord): its word lists are not here,
// so no word is known to be bad and the text comes back as it went in.
namespace Crosstales.BadWord
{
    public static class BadWordManager
    {
        public static string ReplaceAll(string text) { return text; }
    }
}
