using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace OnlineVideos.UI
{
    /// <summary>Collects background tasks (work off the UI thread, completion back on it) and starts them together.</summary>
    public class BackgroundHelper
    {
        private readonly List<BackgroundWorker> _workers = new List<BackgroundWorker>();

        public void AddBackgroundTask(DoWorkEventHandler doWork, RunWorkerCompletedEventHandler completed)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += doWork;
            worker.RunWorkerCompleted += completed;
            _workers.Add(worker);
        }

        public void RunBackgroundWorkers()
        {
            foreach (var worker in _workers)
                worker.RunWorkerAsync();
        }
    }
}
