using System;
using System.Globalization;

namespace Common.Library
{
    public static class ImageHelper
    {
        /// <summary>Name of the star drawable (rate0 .. rate5) for a rating such as "3.5".</summary>
        public static string LoadRatingImage(string rating)
        {
            double value;
            if (!double.TryParse(rating, NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                && !double.TryParse(rating, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                value = 0;
            int stars = (int)Math.Round(Math.Max(0, Math.Min(5, value)), MidpointRounding.AwayFromZero);
            return "rate" + stars;
        }
    }
}
