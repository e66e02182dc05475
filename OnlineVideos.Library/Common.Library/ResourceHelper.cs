/*
 * Reads the label from the package manager on every access, through the global application
 * context.
 */
using System;
using Android.App;

namespace Common.Library
{
    public static class ResourceHelper
    {
        /// <summary>The application's label.</summary>
        public static string AppName
        {
            get { return Application.Context.PackageManager.GetApplicationLabel(Application.Context.ApplicationInfo); }
        }
    }
}
