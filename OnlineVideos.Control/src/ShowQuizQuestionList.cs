using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Library;
using flurry;
using OnlineVideos.Data;
using OnlineVideos.Entities;

namespace OnlineVideos.Control
{
    /// <summary>
    /// The quiz itself: one page of questions at a time (page number in AppSettings.ShowQuestionId,
    /// read by QuizManager.Getquestion), a countdown of AppSettings.QuizTime minutes, and each
    /// choice saved as it is made. After the last page, or when
    /// the time runs out, the time used is stored under "TimeUsed" and ShowQuizResult opens.
    /// </summary>
    [Activity(Label = "ShowQuizQuestionList", Theme = "@style/TitleTheme")]
    public class ShowQuizQuestionList : Android.App.Activity
    {
        List<OnlineVideos.Entities.QuizQuestions> objQuestionList = new List<OnlineVideos.Entities.QuizQuestions>();
        ListView listView;
        ImageView previousButton, nextButton;
        TextView _timer;
        int _questionNo = 1, _maxQuestionId, _secondsLeft, _secondsUsed;
        bool _running;
        /// <summary>
        /// Created with the activity on the UI thread, so every posted Tick runs there and may
        /// touch views.
        /// </summary>
        Handler _handler = new Handler();
        FlurryAgent _flurryAgent = new FlurryAgent();
        ProgressDialog _progressDialog;

        public class HockeyAppSampleException : System.Exception
        {
            public HockeyAppSampleException(string msg)
                : base(msg)
            {
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                _flurryAgent.setLogEnabled(true);
                _flurryAgent.setReportLocation(true);

                // A width under 600 dp locks the screen to portrait; for example 1080 px at
                // density 3.0 is 360 dp and locks, while 1600 px at density 2.0 is 800 dp and
                // leaves rotation free.
                if (ConvertPixelsToDp(Resources.DisplayMetrics.WidthPixels) < 600)
                {
                    RequestedOrientation = ScreenOrientation.Portrait;
                }
                // The custom title must be requested before SetContentView and set after it.
                RequestWindowFeature(WindowFeatures.CustomTitle);
                SetContentView(Resource.Layout.QuizNextQuestionlist);
                Window.SetFeatureInt(WindowFeatures.CustomTitle, Resource.Layout.Detail_title);

                TextView title = (TextView)FindViewById(Resource.Id.Title);
                title.Text = AppSettings.ShowLinkTitle;
                title.SetTypeface(Typeface.CreateFromAsset(Application.Context.Assets, GetString(Resource.String.TextFont)), TypefaceStyle.Normal);
                title.SetTextColor(Color.ParseColor(GetString(Resource.String.HeaderTitleFontColor)));

                var worker = new BackgroundWorker();
                worker.DoWork += Worker_DoWork;
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                worker.RunWorkerAsync();
                _progressDialog = ProgressDiaLog.createProgressDialog(this);
                _progressDialog.Show();
            }
            catch (Exception ex)
            {
                GAService.GetGASInstance().Track_App_Exception(ex.StackTrace, false);
                throw new HockeyAppSampleException(ex.Message);
            }
        }

        /// <summary>
        /// Off the UI thread: the number of pages and the first page.
        /// </summary>
        void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            QuizManager.LoadMaxQuestionid();
            // Getquestion reads the page number from AppSettings, so it is set to "1" here before
            // the first page is loaded.
            AppSettings.ShowQuestionId = _questionNo.ToString();
            objQuestionList = QuizManager.Getquestion();
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    // A worker failure is rethrown into the catch below so it is logged instead of
                    // being lost.
                    throw e.Error;
                }
                // Convert.ToInt32 gives 0 for a null string and throws for text that is not a
                // number; with 0, the first Next tap ends the quiz.
                _maxQuestionId = Convert.ToInt32(AppSettings.ShowMaxQuestionId);
                listView = FindViewById<ListView>(Resource.Id.Toprated);
                listView.Adapter = new QuestionAnswerAdapter(this, objQuestionList);

                AdView ad = FindViewById<AdView>(Resource.Id.adView);
                ad.LoadAd(new AdRequest.Builder().Build());

                previousButton = (ImageView)FindViewById(Resource.Id.previousButton);
                previousButton.Visibility = ViewStates.Invisible;
                previousButton.Click += previousButtonClicked;
                nextButton = (ImageView)FindViewById(Resource.Id.nextButton);
                nextButton.Click += nextButtonClicked;

                // QuizTime holds the minutes allowed for the test.
                _timer = (TextView)FindViewById(Resource.Id.TimerId);
                _timer.SetTextColor(Color.ParseColor(GetString(Resource.String.TextFontColor)));
                // For example, a QuizTime of "10" gives 600 seconds, shown as "10:00".
                _secondsLeft = Convert.ToInt32(AppSettings.QuizTime) * 60;
                _running = true;
                ShowTime();
                // The first tick comes one second after the clock is shown; each tick then posts
                // the next one.
                _handler.PostDelayed(Tick, 1000);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "worker_RunWorkerCompleted method in ShowQuizQuestionList activity:Device Name:" + Android.OS.Build.Model);
            }
            // This is outside the try, so the dialog closes even when loading fails, but then the
            // timer and buttons are never set up.
            _progressDialog.Cancel();
        }

        /// <summary>
        /// Runs once a second on the UI thread while the quiz is open; at zero the quiz ends.
        /// </summary>
        void Tick()
        {
            // Clearing _running is what ends the chain: a Tick already posted returns here without
            // posting another.
            if (!_running)
            {
                return;
            }
            // Both counters move together, so _secondsLeft plus _secondsUsed always equals the
            // starting total.
            _secondsLeft--;
            _secondsUsed++;
            ShowTime();
            if (_secondsLeft <= 0)
            {
                Toast.MakeText(this, "Time is up", ToastLength.Long).Show();
                FinishQuiz();
            }
            else
            {
                _handler.PostDelayed(Tick, 1000);
            }
        }

        void ShowTime()
        {
            _timer.Text = Clock(_secondsLeft);
        }

        static string Clock(int seconds)
        {
            // For example, 125 seconds gives "02:05"; minutes of 100 or more print with more
            // digits, as in "100:00".
            return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
        }

        /// <summary>
        /// Saves the answer as soon as an option is tapped: its letter ("A".."D" in option order),
        /// or for a "Multiple" question every checked letter, comma-separated ("A,C").
        /// </summary>
        void OptionChosen(OnlineVideos.Entities.QuizQuestions item, RadioButton[] options, int chosen)
        {
            try
            {
                // The match ignores case, so "multiple" also counts; every other QuestionType is
                // treated as single-answer.
                bool multiple = string.Equals(item.QuestionType, "Multiple", StringComparison.OrdinalIgnoreCase);
                // A tap on a radio button always leaves it checked.
                options[chosen].Checked = true;
                List<string> letters = new List<string>();
                for (int j = 0; j < options.Length; j++)
                {
                    // A single-answer question keeps only the tapped option, as a radio group does.
                    if (!multiple && j != chosen)
                    {
                        options[j].Checked = false;
                    }
                    if (options[j].Checked)
                    {
                        // Index 0 to 3 maps to "A" to "D", the same letters the adapter passes to
                        // QuizHelper when it restores the checked state.
                        letters.Add("ABCD"[j].ToString());
                    }
                }
                // For a single-answer question this is always one letter, because the tapped
                // option was just checked.
                item.UserAnswer = string.Join(",", letters);
                // The answer is saved on every tap, so answers already given survive leaving the
                // page or the quiz ending on time.
                QuizManager.SaveUserAnswer(item.QuestionID, item.UserAnswer);
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "OptionChosen method in ShowQuizQuestionList activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// ShowQuizQuestionAdapter rows whose option buttons report a tap to OptionChosen. A
        /// recycled row drops the handler of the question it showed before.
        /// </summary>
        class QuestionAnswerAdapter : ShowQuizQuestionAdapter
        {
            ShowQuizQuestionList _screen;
            /// <summary>
            /// The dictionary is keyed by the button instance; a recycled row reuses its buttons,
            /// so its previous handler is found and removed before the new one is added.
            /// </summary>
            Dictionary<RadioButton, EventHandler> _handlers = new Dictionary<RadioButton, EventHandler>();

            public QuestionAnswerAdapter(ShowQuizQuestionList screen, List<OnlineVideos.Entities.QuizQuestions> items)
                : base(screen, items)
            {
                _screen = screen;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                View view = base.GetView(position, convertView, parent);
                var item = this[position];
                RadioButton[] options = { view.FindViewById<RadioButton>(Resource.Id.radiobutton1), view.FindViewById<RadioButton>(Resource.Id.radiobutton2),
                    view.FindViewById<RadioButton>(Resource.Id.radiobutton3), view.FindViewById<RadioButton>(Resource.Id.radiobutton4) };
                for (int j = 0; j < options.Length; j++)
                {
                    // A copy of j is needed so each lambda keeps its own option index instead of
                    // the final value of the loop.
                    int chosen = j;
                    EventHandler old;
                    if (_handlers.TryGetValue(options[j], out old))
                    {
                        options[j].Click -= old;
                    }
                    // The handler captures this bind's item and options array, so a tap always
                    // saves to the question the row now shows.
                    _handlers[options[j]] = (s, e) => _screen.OptionChosen(item, options, chosen);
                    options[j].Click += _handlers[options[j]];
                }
                return view;
            }
        }

        void LoadPage()
        {
            // The page number must be set before Getquestion reads it; a new adapter also replaces
            // all stored row handlers.
            AppSettings.ShowQuestionId = _questionNo.ToString();
            objQuestionList = QuizManager.Getquestion();
            listView.Adapter = new QuestionAnswerAdapter(this, objQuestionList);
            previousButton.Visibility = _questionNo > 1 ? ViewStates.Visible : ViewStates.Invisible;
        }

        void previousButtonClicked(object sender, EventArgs eventArgs)
        {
            try
            {
                // Math.Max keeps the page at 1 or more even if Previous is tapped while page 1 is
                // shown.
                _questionNo = Math.Max(1, _questionNo - 1);
                LoadPage();
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "previousButtonClicked event in ShowQuizQuestionList activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        void nextButtonClicked(object sender, EventArgs eventArgs)
        {
            try
            {
                // On the last page, Next ends the quiz instead of loading a further page.
                if (_questionNo < _maxQuestionId)
                {
                    _questionNo++;
                    LoadPage();
                }
                else
                {
                    FinishQuiz();
                }
            }
            catch (Exception ex)
            {
                _flurryAgent.onError(ex.Message, ex.StackTrace, "nextButtonClicked event in ShowQuizQuestionList activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Stops the clock, keeps the time used for ShowQuizResult and replaces this screen with it.
        /// </summary>
        void FinishQuiz()
        {
            _running = false;
            // The time used is stored in the same mm:ss form as the clock, for example 95 seconds
            // as "01:35".
            SettingsHelper.Save("TimeUsed", Clock(_secondsUsed));
            GAService.GetGASInstance().Track_App_Event(GAEventCategory.Category7, AppSettings.MovieTitle + " show Quiz finished");
            Intent intent = new Intent(this, typeof(ShowQuizResult));
            intent.SetFlags(ActivityFlags.ClearTop);
            StartActivity(intent);
            // Finishing removes the quiz from the back stack, so back from the result screen does
            // not reopen it.
            Finish();
        }

        public override void OnBackPressed()
        {
            try
            {
                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle("Do you want to exit ?");
                alert.SetView(LayoutInflater.Inflate(Resource.Layout.QuestionsPopup, null));
                alert.SetPositiveButton("OK", OkClicked);
                // The empty handler only closes the dialog and leaves the quiz and its clock
                // running.
                alert.SetNegativeButton("Cancel", (s, e) => { });
                alert.Show();
            }
            catch (Exception exception)
            {
                _flurryAgent.onError(exception.Message, exception.StackTrace, "OnBackPressed method in ShowQuizQuestionList activity:Device Name:" + Android.OS.Build.Model);
            }
        }

        /// <summary>
        /// Leaving the quiz drops it and goes back to the subject.
        /// </summary>
        void OkClicked(object sender, DialogClickEventArgs e)
        {
            // Stopping the clock first keeps a pending Tick from ending the quiz after leaving.
            _running = false;
            Intent intent = new Intent(this, typeof(SubjectDetail));
            intent.SetFlags(ActivityFlags.ClearTop);
            intent.PutExtra("Title", AppSettings.Title);
            intent.PutExtra("ShowId", AppSettings.ShowID);
            StartActivity(intent);
            Finish();
        }

        int ConvertPixelsToDp(float pixelValue)
        {
            return (int)(pixelValue / Resources.DisplayMetrics.Density);
        }

        protected override void OnStart()
        {
            base.OnStart();
            _flurryAgent.OnStartActivity(this);
            _flurryAgent.setLogEnabled(true);
            _flurryAgent.setReportLocation(true);
        }

        protected override void OnStop()
        {
            base.OnStop();
            _flurryAgent.OnStopActivity(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // A Tick posted before destruction still runs once, but returns because _running is
            // false.
            _running = false;
        }
    }
}
