/*
 * Takes the first course's quiz from end to end: the intro, the timed question pages with single
 * and multiple answers, scoring with percentage and grade, and the answer review. It also covers
 * leaving the quiz midway and the notice shown when a course has no quiz. Every test reaches the
 * intro through OpenQuiz, which starts the device itself, so the device passed in must not be
 * started yet. Answers are given by tapping option text, and the expected marks are counted
 * against the four answers listed above OpenQuiz.
 */
using System.IO;
using SQLite;
using Xunit;

namespace OnlineCourses.Tests
{
    public class QuizTests
    {
        // From the start to the intro of the first course's quiz (quiz 1: four questions, answers A, "A,C", B, D).
        static string OpenQuiz(FreshDevice phone)
        {
            phone.Start();
            phone.Run("item Toprated 0");
            // Opens the first course and its quiz list tab, checks that the quiz is listed first,
            // and returns the dump of its intro screen.
            Assert.Contains("row 0: C# Basics Quiz", phone.Run("tab 1"));
            return phone.Run("item recent 0");
        }

        [Fact]
        public void TakingTheQuizScoresItReviewsTheAnswersAndReturnsToTheCourse()
        {
            using var phone = new FreshDevice();
            var screen = OpenQuiz(phone);
            Assert.StartsWith("== ShowQuizDetail", screen);
            Assert.Contains("TextView #Title \"C# Basics Quiz\"", screen);
            // The intro shows the question count and the time limit, both 4; the question pages
            // show that limit as a 04:00 countdown.
            Assert.Contains("TextView #NoofQuestions \"4\"", screen);
            Assert.Contains("TextView #timelimit \"4\"", screen);

            screen = phone.Run("tap startButton");
            Assert.StartsWith("== ShowQuizQuestionList", screen);
            Assert.Contains("TextView #TimerId \"04:00\"", screen);
            // Each question row shows its number, the question text and the four options, all
            // joined by bars.
            Assert.Contains("row 0: 1 | Which keyword declares a whole-number variable in C#? | int | string | bool | char", screen);
            Assert.Contains("RadioButton #radiobutton1 [x] \"int\"", phone.Run("tap \"int\""));
            phone.Run("tap nextButton");
            // Question 2 takes several answers, so both taps stay checked: options 1 and 3, which
            // matches A,C.
            phone.Run("tap \"for\"");
            phone.Run("tap \"while\"");
            phone.Run("tap nextButton");
            // Question 3 is answered with option 3 where B is right, so it is the only wrong
            // answer: 3 of 4 marks, 75%, grade B.
            phone.Run("tap \"Clears the screen\"");
            phone.Run("tap nextButton");
            phone.Run("tap \"true\"");

            // Tapping next on the last question ends the quiz and opens the result.
            screen = phone.Run("tap nextButton");
            Assert.StartsWith("== ShowQuizResult", screen);
            Assert.Contains("TextView #txtmarks \"3 / 4\"", screen);
            Assert.Contains("TextView #Percentage \"75%\"", screen);
            Assert.Contains("TextView #Grade \"B\"", screen);
            Assert.Contains("TextView #Totalduration \"4\"", screen);

            // The review marks the right option in one colour and a wrong choice in another. For
            // question 3, option 2 is marked right and the chosen option 3 wrong. Tapping next
            // past the last question returns to the result.
            screen = phone.Run("tap reviewanswers");
            Assert.StartsWith("== QuizResultReview", screen);
            Assert.Contains("TextView #txtoption1 \"int\" fg=#FF008000", screen);
            phone.Run("tap nextButton");
            screen = phone.Run("tap nextButton");
            Assert.Contains("TextView #txtoption2 \"Writes a line of text\" fg=#FF008000", screen);
            Assert.Contains("TextView #txtoption3 \"Clears the screen\" fg=#FFFF0000", screen);
            Assert.Contains("TextView #txtoption4 \"true\" fg=#FF008000", phone.Run("tap nextButton"));
            Assert.StartsWith("== ShowQuizResult", phone.Run("tap nextButton"));

            // Cancel on the result leaves the quiz and returns to the course detail.
            screen = phone.Run("tap cancelButton");
            Assert.StartsWith("== SubjectDetail", screen);
            Assert.Contains("TextView #Title \"C# Programming Basics\"", screen);
            Assert.DoesNotContain("crash:", screen);
        }

        [Fact]
        public void OneAnswerQuestionsKeepTheLastChoiceMultipleOnesKeepAllAndAnswersStayWhenPagingBack()
        {
            using var phone = new FreshDevice();
            OpenQuiz(phone);
            var screen = phone.Run("tap startButton");
            // The previous button is hidden on the first question.
            Assert.Contains("ImageView #previousButton (invisible)", screen);
            phone.Run("tap \"int\"");
            // On a one-answer question a second tap moves the check, so int is cleared and bool
            // stays checked.
            screen = phone.Run("tap \"bool\"");
            Assert.Contains("RadioButton #radiobutton1 [ ] \"int\"", screen);
            Assert.Contains("RadioButton #radiobutton3 [x] \"bool\"", screen);

            phone.Run("tap nextButton");
            phone.Run("tap \"for\"");
            screen = phone.Run("tap \"while\"");
            Assert.Contains("RadioButton #radiobutton1 [x] \"for\"", screen);
            Assert.Contains("RadioButton #radiobutton3 [x] \"while\"", screen);

            // Going back shows question 1's answer still checked, and going forward again shows
            // question 2's two answers.
            screen = phone.Run("tap previousButton");
            Assert.Contains("RadioButton #radiobutton3 [x] \"bool\"", screen);
            Assert.Contains("ImageView #previousButton (invisible)", screen);
            Assert.Contains("RadioButton #radiobutton3 [x] \"while\"", phone.Run("tap nextButton"));

            // A little over one second after the 04:00 start, the countdown reads 03:5 followed by
            // one digit.
            Assert.Matches("TextView #TimerId \"03:5\\d\"", phone.Run("wait 1.1"));
        }

        [Fact]
        public void APartlyRightMultipleAnswerAndUnansweredQuestionsCountWrong()
        {
            using var phone = new FreshDevice();
            OpenQuiz(phone);
            phone.Run("tap startButton");
            // Only A is chosen for question 2, whose answer is A,C, and questions 3 and 4 are
            // passed unanswered. Only question 1 counts, giving 1 of 4, 25%, grade D.
            phone.Run("tap \"int\"");
            phone.Run("tap nextButton");
            phone.Run("tap \"for\"");
            phone.Run("tap nextButton");
            phone.Run("tap nextButton");

            var screen = phone.Run("tap nextButton");
            Assert.Contains("TextView #txtmarks \"1 / 4\"", screen);
            Assert.Contains("TextView #Percentage \"25%\"", screen);
            Assert.Contains("TextView #Grade \"D\"", screen);
        }

        [Fact]
        public void LeavingTheQuizAsksFirstAndAFreshStartFromTheIntroClearsTheEarlierAnswers()
        {
            using var phone = new FreshDevice();
            OpenQuiz(phone);
            phone.Run("tap startButton");
            phone.Run("tap \"int\"");
            // Back during the quiz asks first: Cancel closes the dialog and stays on the
            // questions, while OK leaves to the course detail.
            Assert.Contains("dialog: Do you want to exit ?  [OK] [Cancel]", phone.Run("back"));
            var screen = phone.Run("choose Cancel");
            Assert.StartsWith("== ShowQuizQuestionList", screen);
            Assert.DoesNotContain("dialog:", screen);
            phone.Run("back");
            Assert.StartsWith("== SubjectDetail", phone.Run("choose OK"));

            // Reopening the intro from the quiz list and cancelling there returns to the course
            // with its quiz list tab selected, not to the course detail.
            phone.Run("tab 1");
            phone.Run("item recent 0");
            screen = phone.Run("tap cancelButton");
            Assert.StartsWith("== SubjectQuizListDetails", screen);
            Assert.Contains("tabs: [0 video] *[1 quiz list]", screen);
            Assert.Contains("TextView #Title \"C# Programming Basics\"", screen);

            phone.Run("item recent 0");
            // Starting again shows question 1 unanswered, so the earlier answer was not kept. Four
            // next taps reach the result, and its cancel returns to the course.
            Assert.Contains("RadioButton #radiobutton1 [ ] \"int\"", phone.Run("tap startButton"));
            for (int i = 0; i < 4; i++) phone.Run("tap nextButton");
            Assert.Contains("TextView #Title \"C# Programming Basics\"", phone.Run("tap cancelButton"));
        }

        [Fact]
        public void ACourseWithoutAQuizSaysSo()
        {
            using var phone = new FreshDevice();
            phone.Start();
            // Deletes the quiz rows for show 1, the first course, in the installed database file
            // under the device's data directory.
            using (var db = new SQLiteConnection(Path.Combine(phone.DataDir, "Documents", "OnlineMoviesDb.sqlite")))
                db.Execute("delete from QuizList where ShowID = 1");

            phone.Run("item Toprated 0");
            var screen = phone.Run("tab 1");

            Assert.Contains("TextView #textview \"No Quiz List available\"", screen);
            Assert.DoesNotContain("row 0:", screen);
        }
    }
}
