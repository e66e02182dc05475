using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Common.Library;
using OnlineVideos.Entities;

namespace OnlineVideos.UI
{
    /// <summary>
    /// The pages of the story being read (the show in AppSettings.ShowID). Each link of the show that
    /// has a text is a part: its paragraphs are story items, two to a page headed by the part's title,
    /// and the part's first page shows its thumbnail picture.
    /// </summary>
    public class StoryReadingExperienceForStoryTimeTab
    {
        private static StoryReadingExperienceForStoryTimeTab _storage = new StoryReadingExperienceForStoryTimeTab();

        public ObservableCollection<DataGroup> Items { get; } = new ObservableCollection<DataGroup>();

        /// <summary>Reads the pages (downloading the pictures, so not on the UI thread) into the storage.</summary>
        public static void StartRetriving(Context context)
        {
            var storage = new StoryReadingExperienceForStoryTimeTab();
            int showId = int.Parse(AppSettings.ShowID);
            var parts = Task.Run(async () => await Constants.connection.Table<ShowLinks>().Where(l => l.ShowID == showId && l.Description != null && l.Description != "").OrderBy(l => l.LinkOrder).ToListAsync()).Result;
            foreach (var part in parts)
            {
                var paragraphs = part.Description.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
                for (int i = 0; i < paragraphs.Count; i += 2)
                    storage.Items.Add(new DataGroup { Menu = part.Title, Items = paragraphs.Skip(i).Take(2).Select(p => new Stories { Description = p }).ToList() });
                byte[] picture = paragraphs.Count == 0 || string.IsNullOrEmpty(part.ThumbnailImage) ? null : OnlineVideosHelper.GetBytes(part.ThumbnailImage);
                if (picture != null)
                    storage.Items[storage.Items.Count - (paragraphs.Count + 1) / 2].Items[0].StoryImageForAndroid = BitmapFactory.DecodeStream(new MemoryStream(picture));
            }
            _storage = storage;
        }

        public static StoryReadingExperienceForStoryTimeTab RetriveFromStorage()
        {
            return _storage;
        }
    }
}
