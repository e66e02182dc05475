using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Android.Graphics;
using Common.Library;
using OnlineVideos.Entities;

namespace OnlineVideos.Data
{
    /// <summary>
    /// The quiz of AppSettings.ShowQuizId: one question a page, page number AppSettings.ShowQuestionId (from 1, in
    /// QuestionID order), answers as option letters "A".."D" (several for a multiple choice, "AC" or "A,C") in QuizQuestions.UserAnswer.
    /// </summary>
    public static class QuizManager
    {
        public static ObservableCollection<QuizList> Getsubjects(string showId)
        {
            return new ObservableCollection<QuizList>(DataStore.Query<QuizList>("select * from QuizList where ShowID = ? order by QuizID", showId));
        }

        /// <summary>Sets AppSettings.ShowMaxQuestionId to the number of questions of the quiz.</summary>
        public static void LoadMaxQuestionid()
        {
            AppSettings.ShowMaxQuestionId = QuestionCount().ToString();
        }

        /// <summary>Sets AppSettings.QuizTime, the minutes allowed for the test: one a question.</summary>
        public static void GetTimerForTest()
        {
            AppSettings.QuizTime = QuestionCount().ToString();
        }

        public static void DeleteAllUserAnswers()
        {
            DataStore.Execute("update QuizQuestions set UserAnswer = null where QuizID = ?", AppSettings.ShowQuizId);
        }

        /// <summary>The question of the current page.</summary>
        public static List<QuizQuestions> Getquestion()
        {
            int page = Convert.ToInt32(AppSettings.ShowQuestionId);
            return DataStore.Query<QuizQuestions>("select * from QuizQuestions where QuizID = ? order by QuestionID limit 1 offset ?", AppSettings.ShowQuizId, page - 1);
        }

        /// <summary>The question of the current page for the review, moving AppSettings.ShowQuestionId on to the next page.</summary>
        public static List<QuizQuestions> GetresultReviewdata()
        {
            List<QuizQuestions> questions = Getquestion();
            AppSettings.ShowQuestionId = (Convert.ToInt32(AppSettings.ShowQuestionId) + 1).ToString();
            return questions;
        }

        public static void SaveUserAnswer(int questionId, string answer)
        {
            DataStore.Execute("update QuizQuestions set UserAnswer = ? where QuestionID = ?", answer, questionId);
        }

        public static string GetUserAnser(int questionId)
        {
            return DataStore.Scalar<string>("select UserAnswer from QuizQuestions where QuestionID = ?", questionId);
        }

        /// <summary>Green for a right option, red for a wrong option the user chose, black for the rest.</summary>
        public static Color SetQuestionOptionColor(string userAnswer, string answer, string option)
        {
            if (answer != null && answer.Contains(option))
                return Color.ParseColor("#008000");
            if (userAnswer != null && userAnswer.Contains(option))
                return Color.ParseColor("#FF0000");
            return Color.Black;
        }

        /// <summary>Stores the marks, percentage and grade of the quiz under "QuizMarks", "QuizPercentage" and "QuizGrade".</summary>
        public static void Displayingresult()
        {
            var questions = DataStore.Query<QuizQuestions>("select * from QuizQuestions where QuizID = ?", AppSettings.ShowQuizId);
            int total = questions.Count;
            int marks = questions.Count(q => !string.IsNullOrEmpty(q.UserAnswer) && Letters(q.UserAnswer) == Letters(q.Answer));
            int percentage = total == 0 ? 0 : marks * 100 / total;
            SettingsHelper.Save("QuizMarks", marks.ToString());
            SettingsHelper.Save("QuizPercentage", percentage + "%");
            SettingsHelper.Save("QuizGrade", percentage >= 80 ? "A" : percentage >= 60 ? "B" : percentage >= 40 ? "C" : "D");
        }

        /// <summary>Keeps the last result of the quiz under "QuizResult" and its quiz id.</summary>
        public static void SaveQuizResult(string result)
        {
            SettingsHelper.Save("QuizResult" + AppSettings.ShowQuizId, result);
        }

        /// <summary>The option letters of an answer in order, whether kept as "AC" or "A,C".</summary>
        static string Letters(string answer)
        {
            return new string((answer ?? "").Where(char.IsLetter).OrderBy(c => c).ToArray());
        }

        static int QuestionCount()
        {
            return DataStore.Scalar<int>("select count(*) from QuizQuestions where QuizID = ?", AppSettings.ShowQuizId);
        }
    }
}
