/*
 * Shared set-up for the tests: a fresh options file, a screen size, the console captured to read
 * the sounds and events the game prints, and the scene built as the example builds it.
 */
using System;
using System.IO;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public abstract class GameTest : IDisposable
    {
        private readonly TextWriter _console = Console.Out;
        protected readonly StringWriter Output = new StringWriter();

        protected GameTest()
        {
            PlayerPrefs.FilePath = Path.GetTempFileName();
            File.Delete(PlayerPrefs.FilePath);
            Screen.width = 1024;
            Screen.height = 768;
            Console.SetOut(Output);
        }

        protected static Scene Start(bool showExternalLinks = true)
        {
            var scene = Scene.Build(showExternalLinks);
            scene.Wait(0.1f);
            return scene;
        }

        /// <summary>
        /// Starts the program again on the same options file, as a second launch would.
        /// </summary>
        protected Scene Restart(bool showExternalLinks = true)
        {
            PlayerPrefs.FilePath = PlayerPrefs.FilePath;
            Output.GetStringBuilder().Clear();
            return Start(showExternalLinks);
        }

        protected static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public void Dispose()
        {
            Console.SetOut(_console);
            File.Delete(PlayerPrefs.FilePath);
        }
    }
}
