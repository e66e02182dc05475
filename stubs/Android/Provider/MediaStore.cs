// Stand-in for Android's media store (Android.Provider.MediaStore): inserted images are kept for this run under content:// addresses.
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;

namespace Android.Provider
{
    public sealed class MediaStore
    {
        public sealed class Images
        {
            public sealed class Media
            {
                const string Base = "content://media/external/images/media/";
                static readonly List<Bitmap> _images = new List<Bitmap>();

                /// <summary>
                /// Title and description are dropped and nothing reaches storage, unlike Android,
                /// which saves the image and both to the media store.
                /// </summary>
                public static string InsertImage(ContentResolver cr, Bitmap source, string title, string description)
                {
                    if (source == null) return null;
                    lock (_images) { _images.Add(source); return Base + _images.Count; }
                }

                public static Bitmap GetBitmap(ContentResolver cr, Android.Net.Uri url)
                {
                    var s = url.ToString();
                    if (s.StartsWith(Base) && int.TryParse(s.Substring(Base.Length), out var n))
                        lock (_images) return n >= 1 && n <= _images.Count ? _images[n - 1] : throw new Java.IO.FileNotFoundException("No entry for " + s);
                    using (var stream = cr.OpenInputStream(url)) return BitmapFactory.DecodeStream(stream);
                }
            }
        }
    }
}
