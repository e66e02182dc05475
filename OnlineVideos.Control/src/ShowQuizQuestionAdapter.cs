/*
 * Binds a list of QuizQuestions entities to rows of the ShowQuizQuestions layout. GetView reuses a
 * recycled row when one is passed in and writes the question number, the question text and four
 * option labels in the TextFontColor colour. It then shows or hides the picture and the fourth
 * option, and passes each option button to QuizHelper with the question's type and stored
 * UserAnswer. Item ids are positions, and the adapter keeps the list reference it is given.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Android.Locations;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Graphics;
using Android.Content.PM;
using Android.Graphics.Drawables;
using System.Text;



namespace OnlineVideos.Control
{
    /// <summary>
    /// Show Quesiton Adapter
    /// </summary>
    public class ShowQuizQuestionAdapter : BaseAdapter<OnlineVideos.Entities.QuizQuestions>
    {
        private List<OnlineVideos.Entities.QuizQuestions> items;
        private Activity context;
        /// <summary>
        /// Stores the activity, later used for its inflater, strings and package name, and the list
        /// reference; no copy of the list is made.
        /// </summary>
        public ShowQuizQuestionAdapter(Activity context, List<OnlineVideos.Entities.QuizQuestions> items)
        {
            this.context = context;
            this.items = items;
        }
        /// <summary>
        /// Returns each item id in ShowQuizQustionList
        /// </summary>
        /// <param name="position">Object</param>
        /// <returns>Position</returns>
        public override long GetItemId(int position)
        {

            // The position doubles as the id, so ids run from 0 to Count - 1 and follow the list
            // order.
            return position;
        }
        /// <summary>
        /// Returns quesitons list items
        /// </summary>
        /// <param name="position">Object</param>
        /// <returns>Items</returns>
        // Returns the quesitons based on index.
        public override Entities.QuizQuestions this[int position]
        {
            get
            {
                return items[position];
            }
        }

        /// <summary>
        /// Returns Items count
        /// </summary>
        /// <returns>
        /// The count.
        /// </returns>
        public override int Count
        {
            get
            {
                return items.Count;
            }
        }


        /// <summary>
        /// Get view for quiz question adapter
        ///Show each quiz question, answer options with radio buttons
        ///Setting values to views.
        /// </summary>
        /// <returns>
        /// The view.
        /// </returns>
        /// <param name='position'>
        /// Position.
        /// </param>
        /// <param name='convertView'>
        /// Convert view.
        /// </param>
        /// <param name='parent'>
        /// Parent.
        /// </param>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Looked up on every call; the string must be a colour Color.ParseColor accepts.
            var textshow = context.GetString(Resource.String.TextFontColor);
            var item = items[position];
            View view = convertView;
            // A null convertView means there is no row to recycle, so a new one is inflated;
            // otherwise every field below is overwritten, because the row may still show another
            // question.
            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.ShowQuizQuestions, null);
              
            }
            view.FindViewById<TextView>(Resource.Id.QuestionID).Text = item.QuestionID.ToString();
            view.FindViewById<TextView>(Resource.Id.QuestionID).SetTextColor(Color.ParseColor(textshow));
            view.FindViewById<TextView>(Resource.Id.Title).Text = item.Question;
            view.FindViewById<TextView>(Resource.Id.Title).SetTextColor(Color.ParseColor(textshow));
            view.FindViewById<RadioButton>(Resource.Id.radiobutton1).Text = item.Option1;
            view.FindViewById<RadioButton>(Resource.Id.radiobutton1).SetTextColor(Color.ParseColor(textshow));
            view.FindViewById<RadioButton>(Resource.Id.radiobutton2).Text = item.Option2;
            view.FindViewById<RadioButton>(Resource.Id.radiobutton2).SetTextColor(Color.ParseColor(textshow));
            view.FindViewById<RadioButton>(Resource.Id.radiobutton3).Text = item.Option3;
            view.FindViewById<RadioButton>(Resource.Id.radiobutton3).SetTextColor(Color.ParseColor(textshow));
            view.FindViewById<RadioButton>(Resource.Id.radiobutton4).Text = item.Option4;
            view.FindViewById<RadioButton>(Resource.Id.radiobutton4).SetTextColor(Color.ParseColor(textshow));

            var imageview = view.FindViewById<ImageView>(Resource.Id.imageview);
            // An empty Image string hides the picture; any other value is turned into a drawable
            // resource name.
            if (item.Image == "")
            {
                imageview.Visibility = ViewStates.Gone;
            }
            else
            {
                imageview.Visibility = ViewStates.Visible;
                // Lower-cases the file name, drops ".jpg", removes dots and the symbols & - ( ) /
                // _ !, spells each digit as a word, strips spaces and turns + into "plus". For
                // "Fig-2 (a).jpg" this gives "fig2 (a)", then "fig2 a", then "figtwo a", and
                // finally "figtwoa". Because dots are removed before digits are spelled, "1.5"
                // becomes "onefive".
                string imgname = item.Image.ToLower().Replace(".jpg", "").Replace(".", "").Replace("&", "").Replace("-", "").Replace("(", "").Replace(")", "").Replace("/", "").Replace("_", "").Replace("0", "zero").Replace("1", "one").Replace("2", "two").Replace("3", "three").Replace("4", "four").Replace("5", "five").Replace("6", "six").Replace("7", "seven").Replace("8", "eight").Replace("9", "nine").Replace("!", "").Trim().Replace(" ", "").Replace("+", "plus");
                // GetIdentifier returns 0 when the app package has no drawable with that name.
                int mResource = imageview.Resources.GetIdentifier(imgname, "drawable", context.PackageName);
                imageview.SetImageResource(mResource);

            }
          
           
            var Option1 = view.FindViewById<RadioButton>(Resource.Id.radiobutton1);
            var Option2 = view.FindViewById<RadioButton>(Resource.Id.radiobutton2);
            var Option3 = view.FindViewById<RadioButton>(Resource.Id.radiobutton3);
            var Option4 = view.FindViewById<RadioButton>(Resource.Id.radiobutton4);

            // Option4 and the image view are hidden or shown again for each item, because rows
            // are recycled.
            if (item.Option4 == null)
            {
                // Invisible rather than Gone keeps the space of the missing fourth option in the
                // row layout.
                Option4.Visibility = ViewStates.Invisible;
            }
            else
            {
                Option4.Visibility = ViewStates.Visible;
            }
            // Called for all four options on each bind, pairing radiobutton1 to radiobutton4 with
            // the letters A to D, along with the question's type and its stored UserAnswer.
            OnlineVideos.UI.QuizHelper.SetQuizOptionCheckedState(item.QuestionType, item.UserAnswer, "A", Option1);
            OnlineVideos.UI.QuizHelper.SetQuizOptionCheckedState(item.QuestionType, item.UserAnswer, "B", Option2);
            OnlineVideos.UI.QuizHelper.SetQuizOptionCheckedState(item.QuestionType, item.UserAnswer, "C", Option3);
            OnlineVideos.UI.QuizHelper.SetQuizOptionCheckedState(item.QuestionType, item.UserAnswer, "D", Option4);

            return view;
        }

    }
}
