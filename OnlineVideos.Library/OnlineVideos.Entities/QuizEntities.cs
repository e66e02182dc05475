/*
 * Quizzes of a show and their questions; QuizManager reads a quiz's questions in QuestionID order,
 * one a page.
 */
using System;
using SQLite;

namespace OnlineVideos.Entities
{
    public class QuizList
    {
        [PrimaryKey, AutoIncrement]
        public int QuizID { get; set; }
        public int ShowID { get; set; }
        public string Name { get; set; }
        public double Rating { get; set; }
    }

    public class QuizQuestions
    {
        [PrimaryKey, AutoIncrement]
        public int QuestionID { get; set; }
        public int QuizID { get; set; }
        public string Question { get; set; }
        public string Option1 { get; set; }
        public string Option2 { get; set; }
        public string Option3 { get; set; }
        public string Option4 { get; set; }
        public string Image { get; set; }
        /// <summary>
        /// Answer and UserAnswer are compared by their sorted letters, so "CA" and "A,C" score
        /// alike.
        /// </summary>
        public string Answer { get; set; }
        public string QuestionType { get; set; }
        /// <summary>
        /// Null until answered and after a reset.
        /// </summary>
        public string UserAnswer { get; set; }
    }
}
