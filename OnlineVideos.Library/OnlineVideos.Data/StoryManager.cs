using System;

namespace OnlineVideos.Data
{
    /// <summary>The opening text of a story: the Description of its show, the text the story screens read page by page.</summary>
    public static class StoryManager
    {
        /// <summary>
        /// The story's text cut to at most maxLength characters at a word break and ended with "...". A show holds its
        /// story in one language, the one its subtitle names and languageId numbers (1 English, 2 Hindi, 3 Telugu), so
        /// the language picks no other text; empty when the show has no story.
        /// </summary>
        public static string GetStoryIntroForAndroid(string showId, int languageId, int maxLength)
        {
            string text = DataStore.Scalar<string>("select Description from ShowList where ShowID = ?", showId) ?? "";
            if (text.Length <= maxLength)
                return text;
            int end = text.LastIndexOf(' ', maxLength);
            return text.Substring(0, end > 0 ? end : maxLength).TrimEnd() + "...";
        }
    }
}
