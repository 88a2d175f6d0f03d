/*
 * The rules the jobs rest on: question generation, the task table lookups, the Learn page's angle
 * rounding and a missing sound on the Find page.
 */
using System;
using System.IO;
using System.Reflection;
using Assets.Scripts.Pages;
using Assets.Scripts.Pages.Find;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class RuleTests : GameTest
    {
        [Fact]
        public void GeneratorNeverRepeatsTheLastTaskAndFailsOnAnEmptyList()
        {
            var scene = Start();
            var generator = scene.Pages["find"].GetComponent<GeneratorQuations>();
            scene.Go("find");
            var previous = -1;
            // Thirty draws for circle, each expected to differ from the one before and to come
            // from CirlceArray; the first is compared with -1.
            for (var i = 0; i < 30; i++)
            {
                var task = generator.CreateLevel("circle");
                Assert.NotEqual(previous, task);
                Assert.Contains(task, generator.CirlceArray);
                previous = task;
            }
            // A shape with no list gives 0.
            Assert.Equal(0, generator.CreateLevel("star"));

            // AddComponent on an active object runs Awake at once, but with no Engine.Step Start
            // never runs; this bare generator is expected to throw ArgumentOutOfRangeException,
            // the error an index into an empty List gives.
            var empty = new GameObject("Generator").AddComponent<GeneratorQuations>();
            Assert.Throws<ArgumentOutOfRangeException>(() => empty.CreateLevel("square"));
        }

        [Fact]
        public void FigureNameIsFoundByTaskAndShapeOnly()
        {
            var figures = new GameObject("Figures").AddComponent<FigureNameInTask>();
            // No task is set yet, so no name; a name comes only when both the task number and the
            // shape match an entry.
            Assert.Null(figures.FigureName);
            figures.NumberAndShapeTask = new FigureNameInTask.IntAndString { TaskNumber = 4, Shape = "circle" };
            Assert.Equal("flower", figures.FigureName);
            figures.NumberAndShapeTask = new FigureNameInTask.IntAndString { TaskNumber = 1, Shape = "oval" };
            Assert.Null(figures.FigureName);
        }

        [Fact]
        public void LearnRoundsAnglesToTheNearestQuarterHalvesAwayFromZero()
        {
            var learn = new GameObject("Learn").AddComponent<LearnPage>();
            var normalize = typeof(LearnPage).GetMethod("NormalizeAngle", BindingFlags.Instance | BindingFlags.NonPublic);
            Func<float, float> round = angle => (float)normalize.Invoke(learn, new object[] { angle, 90 });
            // 100 / 90 ≈ 1.11 rounds to 1, giving 90; -50 / 90 ≈ -0.56 rounds to -1, giving -90;
            // 45 / 90 = 0.5 goes away from zero to 1, not to the even 0; 180 is already a quarter.
            Assert.Equal(90f, round(100));
            Assert.Equal(-90f, round(-50));
            Assert.Equal(90f, round(45));
            Assert.Equal(180f, round(180));
        }

        [Fact]
        public void AMissingQuestionSoundIsLoggedAndTheFindPageGoesOn()
        {
            var root = Resources.Root;
            var copy = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            foreach (var file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(copy, Path.GetRelativePath(root, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // The resource tree is copied to a temporary folder without the Find page's opening
            // phrase, and Resources.Root is pointed at the copy.
            File.Delete(Path.Combine(copy, "Sounds", "FindPage", "phrase_start.wav"));
            Resources.Root = copy;
            try
            {
                var scene = Start();
                Resources.UnloadUnusedAssets();
                scene.Go("find");
                scene.Wait(2);
                // The missing sound is expected to be logged as an error rather than played or
                // thrown.
                Assert.Contains("Error! Sound not found", Output.ToString());
                Assert.DoesNotContain("[sound] phrase_start", Output.ToString());

                var find = (FindPage)scene.Pages["find"];
                scene.Click(Field<string>(find, "_questonShape"));
                scene.Wait(2);
                // A right tap afterwards still plays a sound ending in _1, so the page went on.
                Assert.Matches(@"\[sound\] \w+_1", Output.ToString());
            }
            finally
            {
                // Restored in finally so later tests get the real resources even when this one
                // fails.
                Resources.Root = root;
                Directory.Delete(copy, true);
            }
        }
    }
}
