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
            return NoCrash(Device.Start());
        }

        public string Run(string command) => NoCrash(Device.Run(command));

        // A crash on the UI thread (a list row's too) fails the test that prints it.
        static string NoCrash(string screen)
        {
            Assert.DoesNotContain("crash:", screen);
            return screen;
        }

        // The installed database, for a test to put its rows in (after Start).
        public SQLiteConnection Db() => new SQLiteConnection(Path.Combine(DataDir, "Documents", "OnlineMoviesDb.sqlite"));

        public void Dispose()
        {
            Device?.Stop();
            try { Directory.Delete(DataDir, true); } catch (IOException) { }
        }
    }

    // The pages a test serves through the web stand-in (the device's proxy), kept in a temp folder of its own:
    // FOLDER/HOST/PATH answers http://HOST/PATH, FOLDER/PATH answers http://localhost:8080/PATH.
    public sealed partial class Site : IDisposable
    {
        readonly string _folder = Path.Combine(Path.GetTempPath(), "oc-web-" + Guid.NewGuid().ToString("N"));
        readonly Web.WebServer _server;

        public Site(params (string path, string text)[] pages)
        {
            Directory.CreateDirectory(_folder);
            foreach (var (path, text) in pages) Page(path, text);
            _server = new Web.WebServer(_folder, 8080);
        }

        public void Page(string path, string text)
        {
            var file = Path.Combine(_folder, path);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        public void Dispose()
        {
            _server.Dispose();
            Directory.Delete(_folder, true);
        }
    }
}
