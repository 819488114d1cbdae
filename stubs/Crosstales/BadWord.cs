// Stand-in for Crosstales' Bad Word Filter (Crosstales.BadWord): its word lists are not here, so
// a short list kept here stands for them; each of its words, as a whole word in any case, is
// replaced by as many '*'.
using System.Text.RegularExpressions;

namespace Crosstales.BadWord
{
    public static class BadWordManager
    {
        static readonly Regex badWords = new Regex(@"\b(damn|crap|shit|fuck|bastard|bitch|asshole)\b", RegexOptions.IgnoreCase);

        public static string ReplaceAll(string text)
        {
            return badWords.Replace(text, m => new string('*', m.Length));
        }
    }
}
