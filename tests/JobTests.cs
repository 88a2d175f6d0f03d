/*
 * One test a job, through the scene as the example builds it: app start, menu, more games, learn,
 * find, screen fitting and options kept across a restart.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.Scripts;
using Assets.Scripts.Pages;
using Assets.Scripts.Pages.Learn;
using UnityEngine;
using Xunit;
using Application = Assets.Scripts.Application;

namespace Tests
{
    public class JobTests : GameTest
    {
        [Fact]
        public void AppStartDrawsTheGroupOnTheFirstLaunchOnlyAndCountsLaunches()
        {
            Start();
            // One event line naming A_group or B_group is expected on the first launch only.
            Assert.Single(Regex.Matches(Output.ToString(), @"\[event\] [AB]_group"));
            var methodB = Application.AppOptions.GetMethodPromo();
            Assert.Equal(1, ApplicationBase.Options.LaunchCount);

            // Restart sets PlayerPrefs.FilePath to itself, which drops the stub's cached values so
            // the file is read again, and clears the captured output, so the checks below see the
            // second launch alone.
            Restart();
            Assert.DoesNotContain("_group", Output.ToString());
            Assert.Equal(2, ApplicationBase.Options.LaunchCount);
            Assert.Equal(methodB, Application.AppOptions.GetMethodPromo());
        }

        [Fact]
        public void MenuShowsOneLayoutScaledAndTheNewsOnce()
        {
            // Twice the 1024 by 768 used elsewhere, so the game layout is expected at scale 2.
            Screen.width = 2048;
            Screen.height = 1536;
            var menu = (MenuPage)Start(false).Pages["menu"];
            Assert.False(menu.DefaultLayout.activeSelf);
            Assert.True(menu.HideExternaLinksLayout.activeSelf);
            Assert.Equal(2f, menu.GameLayout.transform.localScale.x);
            Assert.Contains("[event] Start Menu page.", Output.ToString());
            // GameObject.Find sees only active objects, so NotNull here and Null after the restart
            // mean the news popup shows on the first launch and not again.
            Assert.NotNull(GameObject.Find("NewsPopup"));

            Restart();
            Assert.Null(GameObject.Find("NewsPopup"));
        }

        [Fact]
        public void MoreGamesAddsTheListOnceAndFillsIt()
        {
            var scene = Start();
            // Visiting twice with the menu between checks that the list is added once, leaving one
            // child, while each visit logs its own start event.
            scene.Go("moregames");
            scene.Go("menu");
            scene.Go("moregames");
            var page = scene.Pages["moregames"].transform;
            Assert.Equal(1, page.childCount);
            var items = page.GetChild(0).GetChild(0);
            Assert.Equal(3, items.childCount);
            Assert.Equal(-300f, items.GetChild(2).localPosition.y);
            Assert.Equal(2, Regex.Matches(Output.ToString(), "Start More Games").Count);
        }

        [Fact]
        public void LearnDragTurnsReleaseSnapsAndVoicesNextChangesShape()
        {
            var scene = Start();
            scene.Go("learn");
            var cube = scene.Pages["learn"].GetComponent<Cube3D>();
            Output.GetStringBuilder().Clear();

            // An 800-pixel leftward drag is expected to turn the cube a quarter about Y only; the
            // wait lets it snap and voice circle_4.
            scene.Drag(900, 400, 100, 400);
            scene.Wait(0.5f);
            Assert.Equal(0f, cube.AngleX);
            Assert.Equal(90f, cube.AngleY);
            Assert.Contains("[sound] circle_4", Output.ToString());

            scene.Click("Next");
            scene.Wait(1);
            Assert.Equal("oval_1", cube.NearFace.CurrentTexture);
            Assert.Contains("[sound] oval_1", Output.ToString());
            scene.Click("Prev");
            scene.Wait(1);
            Assert.Equal("circle_1", cube.NearFace.CurrentTexture);
        }

        [Fact]
        public void FindVoicesWrongTapsAndAwardsMedalsUpToTheCup()
        {
            var scene = Start();
            scene.Go("find");
            scene.Wait(2);
            var find = (FindPage)scene.Pages["find"];

            var asked = Field<string>(find, "_questonShape");
            // A wrong answer is any shape other than the asked one that has an active object of
            // that name.
            var wrong = new[] { "circle", "square", "oval", "rectangle", "rhombus", "triangle" }.First(s => s != asked && GameObject.Find(s) != null);
            Output.GetStringBuilder().Clear();
            scene.Click(wrong);
            scene.Wait(2);
            // A wrong tap is expected to play a number, a word and the asked shape on consecutive
            // lines, keeping the same question.
            Assert.Matches(@"\[sound\] \d+\r?\n\[sound\] \w+\r?\n\[sound\] " + asked, Output.ToString());
            Assert.Equal(asked, Field<string>(find, "_questonShape"));

            for (var medal = 1; medal <= 6; medal++)
            {
                // Read before the three right answers that earn the medal, since the question may
                // change after them; the option named by this shape with a capital first letter,
                // such as Circle, must then be set.
                var shape = Field<string>(find, "_questonShape");
                for (var ask = 0; ask < 3; ask++)
                {
                    scene.Click(Field<string>(find, "_questonShape"));
                    scene.Wait(2);
                }
                Assert.True(find.Medal.gameObject.activeSelf);
                Assert.Equal(medal, find.SmallMedal.Count(m => m.enabled));
                Assert.True((bool)typeof(OptionsProvider).GetProperty(char.ToUpper(shape[0]) + shape.Substring(1)).GetValue(Application.AppOptions));
                scene.Click("Medal");
                scene.Wait(2);
            }

            // After six medals the cup is expected and the shape options cleared; TryAgain hides
            // the cup and turns every small medal off.
            Assert.True(find.CupPrize.activeSelf);
            Assert.False(Application.AppOptions.Circle || Application.AppOptions.Triangle);
            scene.Click("TryAgain");
            Assert.False(find.CupPrize.activeSelf);
            Assert.Equal(0, find.SmallMedal.Count(m => m.enabled));
        }

        [Fact]
        public void ReScaleRepositionAndScaleObjectFitTheScreen()
        {
            // Width grows by 2048 / 1024 = 2 and height by 1152 / 768 = 1.5; the Next button is
            // expected to take the smaller 1.5 and the find page's background 2.
            Screen.width = 2048;
            Screen.height = 1152;
            var scene = Start();
            scene.Go("learn");
            var next = GameObject.Find("Next").transform;
            Assert.Equal(1.5f, next.localScale.x);
            Assert.Equal(800f, next.localPosition.x);
            Assert.Equal(-450f, next.localPosition.y);
            scene.Go("find");
            Assert.Equal(2f, GameObject.Find("Background").transform.localScale.x);
        }

        [Fact]
        public void OptionsAreKeptAcrossARestart()
        {
            var options = new OptionsProvider { Rhombus = true };
            options.SavePromo("sale", 3);

            // Resetting FilePath drops the cached values, so the second provider sees only what
            // reached the file; a promo never saved reads as 0.
            PlayerPrefs.FilePath = PlayerPrefs.FilePath;
            var again = new OptionsProvider();
            Assert.True(again.Rhombus);
            Assert.False(again.Circle);
            Assert.Equal(3, again.IsPromo("sale"));
            Assert.Equal(0, again.IsPromo("other"));
        }
    }
}
