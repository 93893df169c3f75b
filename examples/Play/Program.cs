// The start: plays Unity's part for this game. Builds the scene named on the command line (as Unity would load
// it), then reads one command a line from standard input, runs frames between them and prints a status block
// after each. Commands: key K [N] (K may be K1+K2), mouse B [N], cursor X Y, scroll D [N], pad ACTION X [Y] [N], click NAME,
// set NAME VALUE, wait N, load SCENE, status, quit.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Play
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scene = args.Length > 0 ? args[0] : "Level";
            Application.persistentDataPath = Environment.GetEnvironmentVariable("PLAY_DATA")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
            Directory.CreateDirectory(Application.persistentDataPath);
            Scenes.Register();
            SceneManager.LoadScene(scene);
            EngineHost.Step();
            Status.Print();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                {
                    continue;
                }

                Console.WriteLine("> " + line.Trim());
                if (!Commands.Run(line))
                {
                    break;
                }

                Status.Print();
            }

            return 0;
        }
    }
}
