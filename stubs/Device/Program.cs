// The text device's console: starts the app and reads one command a line (see Device.cs).
using System;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = "device-data", model = null, label = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data") data = args[i + 1];
                else if (args[i] == "--model") model = args[i + 1];
                else if (args[i] == "--label") label = args[i + 1];
            }
            var device = new Device(data, model, label);
            Console.WriteLine(device.Start());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit") break;
                if (line.Trim().Length == 0) continue;
                Console.WriteLine("> " + line);
                Console.WriteLine(device.Run(line));
            }
            device.Stop();
            return 0;
        }
    }
}
