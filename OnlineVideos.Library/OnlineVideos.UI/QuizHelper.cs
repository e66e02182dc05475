using System;
using Android.Widget;

namespace OnlineVideos.UI
{
    public static class QuizHelper
    {
        /// <summary>
        /// Checks the option button when the user's saved answer holds its letter. A "Multiple" question
        /// keeps all its chosen letters ("A,C"); any other question keeps one letter.
        /// </summary>
        public static void SetQuizOptionCheckedState(string questionType, string userAnswer, string option, RadioButton optionButton)
        {
            if (string.Equals(questionType, "Multiple", StringComparison.OrdinalIgnoreCase))
                optionButton.Checked = (userAnswer ?? string.Empty).Contains(option);
            else
                optionButton.Checked = userAnswer == option;
        }
    }
}
