namespace Seltenex {
    /// <summary>
    /// The game's outside pages. The ids are placeholders, as in MoreGames and RateDialog.
    /// </summary>
    public static class CheckList {
        public const string facebookUrl = "https://www.facebook.com/0000000000000000";
        public const string youtubeUrl = "https://www.youtube.com/channel/0000000000000000";
    }
}
