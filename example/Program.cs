using System;

namespace FlashAutorun
{
    // Loads the settings (defaults when no name is saved), takes an optional new name, saves and prints them.
    class Program
    {
        static void Main(string[] args)
        {
            Settings s = Settings.LoadSettings();
            if (s.aplicationName == null)
            {
                s = Settings.LoadDefaults();
            }
            if (args.Length > 0)
            {
                s.aplicationName = args[0];
            }
            Settings.SaveSettings(s);
            Console.WriteLine("name: " + s.aplicationName);
            Console.WriteLine("startpath: " + Settings.startpath);
            Console.WriteLine("setupspath: " + Settings.setupspath);
            Console.WriteLine("iconspath: " + Settings.iconspath);
        }
    }
}
