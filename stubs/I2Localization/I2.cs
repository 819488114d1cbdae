// Stand-in for I2 Localization (I2.Loc): the game's texts in English, whatever the chosen
// language; LocalizationManager keeps the current language.
using System.Collections.Generic;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        static readonly List<string> languages = new List<string>
        {
            "English", "Chinese", "Czech", "Dutch", "Filipino", "French", "German", "Indonesian", "Italian", "Japanese",
            "Korean", "Norwegian", "Polish", "Portuguese", "Russian", "Spanish", "Swedish", "Thai", "Vietnamese",
        };

        /// <summary>
        /// Setting this only stores the name. In I2 Localization, setting the language also
        /// switches the translations and relocalizes the scene; here every text stays English.
        /// </summary>
        public static string CurrentLanguage { get; set; } = "English";
        /// <summary>
        /// This returns a copy of a fixed list, whereas I2 lists the languages of its loaded
        /// language sources.
        /// </summary>
        public static List<string> GetAllLanguages() { return new List<string>(languages); }
    }

    public static class ScriptLocalization
    {
        /// <summary>
        /// Each term returns a fixed English string, whereas I2's generated ScriptLocalization
        /// looks the term up in the current language.
        /// </summary>
        public static string Ability { get { return "Ability"; } }
        public static string Attack { get { return "Attack"; } }
        public static string Cancel { get { return "Cancel"; } }
        public static string Cast { get { return "Cast"; } }
        public static string Contacting_Server___ { get { return "Contacting Server..."; } }
        public static string CHOOSE_HUNTER { get { return "The Hunter strikes from afar with bow and beast."; } }
        public static string CHOOSE_MAGE { get { return "The Mage bends the arcane to burn and bind."; } }
        public static string CHOOSE_PRIEST { get { return "The Priest heals allies and smites the wicked."; } }
        public static string CHOOSE_ROGUE { get { return "The Rogue strikes from the shadows with poison and steel."; } }
        public static string CHOOSE_WARRIOR { get { return "The Warrior leads from the front with blade and shield."; } }
        public static string CREATE_MSG { get { return "Enter an email and a password to create your account."; } }
        public static string DONE { get { return "DONE"; } }
        public static string END_TURN { get { return "END TURN"; } }
        public static string EXITING_MSG { get { return "Exiting..."; } }
        public static string EXIT_CONFIRM { get { return "Are you sure you want to exit the game?"; } }
        public static string LOADING_COMPLETE { get { return "Loading complete"; } }
        public static string LOADING_INITIALIZING { get { return "Initializing..."; } }
        public static string LOADING_LOADING { get { return "Loading..."; } }
        public static string LOADING_PRELOADING { get { return "Preloading..."; } }
        public static string LOGIN_MSG { get { return "Enter your email and password to log in."; } }
        public static string LOGOFF_CONFIRM { get { return "Are you sure you want to log off?"; } }
        public static string PASSWORD_RESET { get { return "Wrong password. Would you like to reset your password?"; } }
        public static string PLAY { get { return "PLAY"; } }
        public static string SACRIFICE { get { return "SACRIFICE"; } }
        public static string SKIP { get { return "SKIP"; } }
        public static string TARGET { get { return "TARGET"; } }
        public static string VIDEO_REWARD_RESULT { get { return "Thanks for watching! Your reward will arrive shortly."; } }
        public static string AUTOHELP_ACTION0 { get { return "It is your turn. Play a card from your hand, or attack with your hero and allies."; } }
        public static string AUTOHELP_ACTION1 { get { return "You can keep playing cards and attacking. Press END TURN when you are done."; } }
        public static string AUTOHELP_ALLIES { get { return "Allies fight for you. They can attack the enemy hero and the enemy's allies."; } }
        public static string AUTOHELP_ALLYABILITY { get { return "This ally has an ability. Use it by clicking the ally and choosing Ability."; } }
        public static string AUTOHELP_ALLYATTACK { get { return "Click one of your allies, then choose Attack and a target."; } }
        public static string AUTOHELP_CARDVIEW { get { return "Click a card to see it up close."; } }
        public static string AUTOHELP_CHALLENGE { get { return "Challenge other players to a match here."; } }
        public static string AUTOHELP_CHAT { get { return "Chat with other players here."; } }
        public static string AUTOHELP_DAILYREWARDS { get { return "Log in every day to claim a daily reward."; } }
        public static string AUTOHELP_DECKBUILDER { get { return "Build your deck here: add cards from your collection and remove the ones you don't want."; } }
        public static string AUTOHELP_DRAGANDDROP { get { return "Drag a card onto the table to play it."; } }
        public static string AUTOHELP_ENEMYCARD { get { return "This is an enemy card. Click it to see what it does."; } }
        public static string AUTOHELP_HEROABILITY { get { return "Your hero has an ability. Click your hero and choose Ability to use it."; } }
        public static string AUTOHELP_HEROVIEW { get { return "This is your hero. If its health reaches 0, you lose the match."; } }
        public static string AUTOHELP_MELTDOWN { get { return "Meltdown: pick four card packs, build a deck from their cards and play it."; } }
        public static string AUTOHELP_MERCHANT { get { return "Buy card packs and sell cards at the merchant."; } }
        public static string AUTOHELP_NEWLEVEL { get { return "You reached a new level! New areas of the world are open to you."; } }
        public static string AUTOHELP_NEWLEVELTWO { get { return "Level two! Visit the deck builder to improve your deck with your new cards."; } }
        public static string AUTOHELP_RESET { get { return "The help messages have been reset and will be shown again."; } }
        public static string AUTOHELP_SACRIFICE { get { return "Each turn you may sacrifice a card from your hand to gain resources."; } }
        public static string AUTOHELP_SACRIFICE_MORE { get { return "Sacrifice another card to gain more resources, or skip to keep your hand."; } }
        public static string AUTOHELP_SACRIFICE_SKIP { get { return "Press SKIP if you don't want to sacrifice a card this turn."; } }
        public static string AUTOHELP_TARGET { get { return "Choose a target for your card, then press TARGET."; } }
        public static string AUTOHELP_VIDEOREWARDS { get { return "Watch a video to earn a reward."; } }
        public static string AUTOHELP_WORLD { get { return "This is the world map. Choose a place to travel to and fight."; } }
    }
}
