/*
 * Starts the game without Unity: sets the screen size (arguments: width height, 1920x1080 when
 * none are given), builds the scene, and reads typed commands until quit or the input ends.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        private const string Usage = "commands: go menu|learn|find|moregames, click <object name>, drag x1 y1 x2 y2, wait <seconds>, show, quit";

        public static void Main(string[] args)
        {
            // Width and height are read only when at least two arguments are given, so a single
            // argument is ignored and both fall back to 1920x1080; arguments past the second are
            // ignored, and int.Parse throws on one that is not a whole number.
            Screen.width = args.Length > 1 ? int.Parse(args[0]) : 1920;
            Screen.height = args.Length > 1 ? int.Parse(args[1]) : 1080;
            PlayerPrefs.FilePath = "playerprefs.txt";
            var scene = Scene.Build();
            // Runs a tenth of a second of frames, in steps of 0.02 s, before the usage is printed
            // and the first command is read.
            scene.Wait(0.1f);
            Console.WriteLine(Usage);
            string line;
            // ReadLine gives null at the end of input, which ends the program just as quit does.
            while ((line = Console.ReadLine()) != null)
            {
                // RemoveEmptyEntries keeps repeated spaces from making empty words, so a blank
                // line gives no words and is skipped.
                var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                if (words[0] == "quit") return;
                if (!Run(scene, words)) Console.WriteLine(Usage);
            }
        }

        /// <summary>
        /// Returns false for an unknown command or a wrong argument count, which makes Main reprint
        /// the usage; go and click also give false when the scene finds no such page or object.
        /// </summary>
        private static bool Run(Scene scene, string[] words)
        {
            float[] numbers;
            switch (words[0])
            {
                case "go":
                    return words.Length == 2 && scene.Go(words[1]);
                case "click":
                    return words.Length == 2 && scene.Click(words[1]);
                case "wait":
                    if (!TryNumbers(words, 1, out numbers)) return false;
                    scene.Wait(numbers[0]);
                    return true;
                case "drag":
                    if (!TryNumbers(words, 4, out numbers)) return false;
                    scene.Drag(numbers[0], numbers[1], numbers[2], numbers[3]);
                    return true;
                case "show":
                    Console.Write(scene.Show());
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Needs exactly count words after the command, parsed in the invariant culture so "0.5"
        /// reads the same in any locale; "drag 10 20 30 40" has five words for a count of 4, and
        /// "wait" with no number fails.
        /// </summary>
        private static bool TryNumbers(string[] words, int count, out float[] numbers)
        {
            // The array is made before any check because an out parameter must be assigned even
            // when false is returned.
            numbers = new float[count];
            if (words.Length != count + 1) return false;
            for (var i = 0; i < count; i++)
            {
                if (!float.TryParse(words[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i])) return false;
            }
            return true;
        }
    }
}
