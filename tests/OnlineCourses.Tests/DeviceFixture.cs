using System;
using System.IO;
using SQLite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OnlineCourses.Tests
{
    // A device on a fresh data folder of its own; stopped and removed after the test.
    public sealed class FreshDevice : IDisposable
    {
        public readonly string DataDir = Path.Combine(Path.GetTempPath(), "oc-test-" + Guid.NewGuid().ToString("N"));
        public Device.Device Device;

        public string Start(string model = null, string label = null)
        {
            Device = new Device.Device(DataDir, model, label);
            return Device.Start();
        }

        public string Run(string command) => Device.Run(command);

        // The installed database, for a test to put its rows in (after Start).
        public SQLiteConnection Db() => new SQLiteConnection(Path.Combine(DataDir, "Documents", "OnlineMoviesDb.sqlite"));

        public void Dispose()
        {
            Device?.Stop();
            try { Directory.Delete(DataDir, true); } catch (IOException) { }
        }
    }
}
