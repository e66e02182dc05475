using System;
using Android.Util;

namespace Common.Library
{
    public static class Exceptions
    {
        /// <summary>Records an exception with the place it came from.</summary>
        public static void SaveOrSendExceptions(string message, Exception ex)
        {
            Log.Error("Exceptions", message + ": " + ex);
        }
    }
}
