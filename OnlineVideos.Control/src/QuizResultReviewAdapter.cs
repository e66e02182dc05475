/*
 * Adapter that binds each review question to a row from the ShowQuizResultReview layout, showing
 * the question number, text, four options and an optional drawable image. For each row it asks
 * QuizManager for the user's stored answer and colors options A to D by comparing that answer with
 * the item's correct answer. Rows are reused through convertView, so every bind sets each field,
 * including the image's visibility, again.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.Widget;
using Android.Text.Method;
using Android.Views;
using Common;
using Object = Java.Lang.Object;
using Android.Content;
using Android.OS;

namespace OnlineVideos.Control
{
    public class QuizResultReviewAdapter : BaseAdapter<OnlineVideos.Entities.QuizQuestions>
    {
        /// <summary>
        /// The list passed in by the caller is kept by reference, not copied; Count and the indexer
        /// read it directly.
        /// </summary>
        List<OnlineVideos.Entities.QuizQuestions> items;
        Activity context;
        public QuizResultReviewAdapter(Activity context, List<OnlineVideos.Entities.QuizQuestions> items)
        {
            this.context = context;
            this.items = items;
        }
        /// <summary>
        /// Uses the position as the item id, so ids are not stable if the list changes.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }
        public override OnlineVideos.Entities.QuizQuestions this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {
            var item = items[position];
            var view = convertView;

            // A new row is inflated only when there is no recycled view; inflating with a null
            // parent drops the root's layout parameters.
            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.ShowQuizResultReview, null);
            }
            // Looked up on every bind, so each row drawn costs one QuizManager call for the user's
            // answer.
            var result = OnlineVideos.Data.QuizManager.GetUserAnser(item.QuestionID);
            // Color string from the TextFontColor resource, parsed with Color.ParseColor for each
            // text view.
            var fontcolor = context.GetString(Resource.String.TextFontColor);
            view.FindViewById<TextView>(Resource.Id.QuestionID).Text = item.QuestionID.ToString();
            view.FindViewById<TextView>(Resource.Id.Title).Text = item.Question;
            view.FindViewById<TextView>(Resource.Id.txtoption1).Text = item.Option1;
            view.FindViewById<TextView>(Resource.Id.txtoption1).SetTextColor(Color.ParseColor(fontcolor));
            view.FindViewById<TextView>(Resource.Id.txtoption2).Text = item.Option2;
            view.FindViewById<TextView>(Resource.Id.txtoption2).SetTextColor(Color.ParseColor(fontcolor));
            view.FindViewById<TextView>(Resource.Id.txtoption3).Text = item.Option3;
            view.FindViewById<TextView>(Resource.Id.txtoption3).SetTextColor(Color.ParseColor(fontcolor));
            view.FindViewById<TextView>(Resource.Id.txtoption4).Text = item.Option4;
            view.FindViewById<TextView>(Resource.Id.txtoption4).SetTextColor(Color.ParseColor(fontcolor));
            var gifandimage = view.FindViewById<ImageView>(Resource.Id.imageview);
            // An empty or null image name hides the image view.
            if (item.Image == "" || item.Image == null)
            {
                // Gone, rather than Invisible, so a question without an image takes up no space.
                // The other branch sets the visibility back to Visible.
                gifandimage.Visibility = ViewStates.Gone;
            }
            else
            {
                gifandimage.Visibility = ViewStates.Visible;
                // Turns the stored image name into a drawable resource name by lowercasing,
                // removing ".jpg" and punctuation, spelling out digits and turning "+" into
                // "plus": "Map-2.jpg" becomes "maptwo", and "A+B" becomes "aplusb".
                string filename = item.Image.ToLower().Replace(".jpg", "").Replace(".", "").Replace("&", "").Replace("-", "").Replace("(", "").Replace(")", "")
                    .Replace("/", "").Replace("_", "").Replace("0", "zero").Replace("1", "one").Replace("2", "two").Replace("3", "three")
                    .Replace("4", "four").Replace("5", "five").Replace("6", "six").Replace("7", "seven").Replace("8", "eight").Replace("9", "nine").Replace("!", "")
                    .Trim().Replace(" ", "").Replace("+", "plus");
                // GetIdentifier returns 0 when no drawable has that name.
                var imagehand = gifandimage.Resources.GetIdentifier(filename, "drawable", context.PackageName);
                gifandimage.SetImageResource(imagehand);
            }
            view.FindViewById<TextView>(Resource.Id.QuestionID).SetTextColor(Color.ParseColor(fontcolor));
            view.FindViewById<TextView>(Resource.Id.Title).SetTextColor(Color.ParseColor(fontcolor));

            // Sets each option's final color, overriding the font color set above; the letters A
            // to D name the option compared against the user's answer and item.Answer.
            view.FindViewById<TextView>(Resource.Id.txtoption1).SetTextColor(ColorStateList.ValueOf(OnlineVideos.Data.QuizManager.SetQuestionOptionColor(result, item.Answer, "A")));
            view.FindViewById<TextView>(Resource.Id.txtoption2).SetTextColor(ColorStateList.ValueOf(OnlineVideos.Data.QuizManager.SetQuestionOptionColor(result, item.Answer, "B")));
            view.FindViewById<TextView>(Resource.Id.txtoption3).SetTextColor(ColorStateList.ValueOf(OnlineVideos.Data.QuizManager.SetQuestionOptionColor(result, item.Answer, "C")));
            view.FindViewById<TextView>(Resource.Id.txtoption4).SetTextColor(ColorStateList.ValueOf(OnlineVideos.Data.QuizManager.SetQuestionOptionColor(result, item.Answer, "D")));
            return view;
        }
    }
}
