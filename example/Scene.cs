/*
 * The host's part that Unity's scene would play: builds the game's objects in code (application,
 * menu, learn, find and more-games pages), runs the frame loop, and carries out the typed commands
 * go, click, drag, wait and show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Assets.FenvilorLib.Unity3D.Input;
using Assets.FenvilorLib.Unity3D.Layout;
using Assets.FenvilorLib.Unity3D.MoreGames;
using Assets.FenvilorLib.Unity3D.Pages;
using Assets.FenvilorLib.Unity3D.StandardClassesExtended;
using Assets.Scripts;
using Assets.Scripts.Pages;
using Assets.Scripts.Pages.Find;
using Assets.Scripts.Pages.Learn;
using UnityEngine;
using Application = Assets.Scripts.Application;

namespace Example
{
    /// <summary>
    /// Build is the only way here to make a scene; Pages is keyed by the lowercase names that the
    /// go command takes.
    /// </summary>
    public class Scene
    {
        /// <summary>
        /// Every frame is stepped with this fixed time, so Wait(1) runs about fifty frames whatever
        /// the real clock does.
        /// </summary>
        private const float FrameTime = 0.02f;
        /// <summary>
        /// Each name is used both as a shape object's name and, capitalised, as the name of a
        /// ShapesClicker field.
        /// </summary>
        private static readonly string[] Shapes = { "circle", "square", "oval", "rectangle", "rhombus", "triangle" };

        public Application App;
        public readonly Dictionary<string, PageBase> Pages = new Dictionary<string, PageBase>();

        /// <summary>
        /// Engine.Reset is called before any object is made. The menu, learn, find and more-games
        /// pages are built in that order, and the menu is set as the start page. Every page is then
        /// deactivated, so none shows until a navigation activates it.
        /// </summary>
        public static Scene Build(bool showExternalLinks = true)
        {
            Engine.Reset();
            var scene = new Scene();
            scene.App = new GameObject("Application").AddComponent<Application>();
            scene.App.ShowExternalLinks = showExternalLinks;

            var menu = Page<MenuPage>(scene, "menu");
            menu.DefaultLayout = Child(menu.gameObject, "DefaultLayout");
            menu.HideExternaLinksLayout = Child(menu.gameObject, "HideExternalLinksLayout");
            menu.GameLayout = Child(menu.gameObject, "GameLayout").AddComponent<Scaler>();

            BuildLearn(Page<LearnPage>(scene, "learn"));
            BuildFind(Page<FindPage>(scene, "find"));

            // The more-games page gets no children; its list is built as a separate prefab and
            // handed to the application.
            Page<MoreGamesPages>(scene, "moregames");
            var prefab = new GameObject("MoreGamesList");
            prefab.AddComponent<UIMoreGames>().ItemsList = Child(prefab, "Items").AddComponent<UIItemsList>();
            Engine.MakePrefab(prefab);
            scene.App.MoreGamesPrefab = prefab;

            scene.App.StartPage = menu;
            foreach (var page in scene.Pages.Values) page.gameObject.SetActive(false);
            return scene;
        }

        /// <summary>
        /// A second page under the same name replaces the first in Pages.
        /// </summary>
        private static T Page<T>(Scene scene, string name) where T : PageBase, new()
        {
            var page = new GameObject(name).AddComponent<T>();
            scene.Pages[name] = page;
            return page;
        }

        private static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.parent = parent.transform;
            return go;
        }

        /// <summary>
        /// Builds the chain learn, CubeRotationX, CubeRotationY and then the six faces, each with a
        /// MeshRenderer whose decal Show reports. The names array and the PBottomFace to PTopFace
        /// assignments both go by index 0 to 5, so their orders must stay aligned.
        /// </summary>
        private static void BuildLearn(LearnPage learn)
        {
            var cube = learn.gameObject.AddComponent<Cube3D>();
            cube.CubeRotationX = Child(learn.gameObject, "CubeRotationX");
            cube.CubeRotationY = Child(cube.CubeRotationX, "CubeRotationY");
            var faces = new GameObject[6];
            var names = new[] { "BottomFace", "FarFace", "LeftFace", "NearFace", "RightFace", "TopFace" };
            for (var i = 0; i < faces.Length; i++)
            {
                faces[i] = Child(cube.CubeRotationY, names[i]);
                faces[i].AddComponent<MeshRenderer>();
            }
            cube.PBottomFace = faces[0];
            cube.PFarFace = faces[1];
            cube.PLeftFace = faces[2];
            cube.PNearFace = faces[3];
            cube.PRightFace = faces[4];
            cube.PTopFace = faces[5];

            learn.DragAndDropPanel = Child(learn.gameObject, "DragPanel");
            learn.DragAndDropPanel.AddComponent<PointerManipulationReporter>();
            learn.Next = Child(learn.gameObject, "Next").AddComponent<UIButton>();
            learn.Prev = Child(learn.gameObject, "Prev").AddComponent<UIButton>();
            // Next and Prev are placed at x = 400 and x = -400, 300 below the centre, and listed
            // for ReScaleReposition with a 1024x768 design size.
            learn.Next.transform.localPosition = new Vector3(400, -300, 0);
            learn.Prev.transform.localPosition = new Vector3(-400, -300, 0);
            var reposition = learn.gameObject.AddComponent<ReScaleReposition>();
            reposition.GameObjectstList = new List<GameObject> { learn.Next.gameObject, learn.Prev.gameObject };
            reposition.ScreenWidth = 1024;
            reposition.ScreenHeight = 768;
        }

        /// <summary>
        /// Makes Task1 to Task11. For each shape it first sets NumberAndShapeTask and then reads
        /// FigureName; a null name means that task has no such shape, and no object is made for it.
        /// </summary>
        private static void BuildFind(FindPage find)
        {
            find.gameObject.AddComponent<GeneratorQuations>();
            var figures = find.gameObject.AddComponent<FigureNameInTask>();
            find.Tasks = new List<GameObject>();
            for (var task = 1; task <= 11; task++)
            {
                var taskObject = Child(find.gameObject, "Task" + task);
                var clicker = taskObject.AddComponent<ShapesClicker>();
                foreach (var shape in Shapes)
                {
                    figures.NumberAndShapeTask = new FigureNameInTask.IntAndString { TaskNumber = task, Shape = shape };
                    if (figures.FigureName == null) continue;
                    var shapeObject = Child(taskObject, shape);
                    // "circle" becomes the fields Circle and CircleCollider. ShapesClicker must
                    // have public fields with these names, or GetField gives null and SetValue
                    // throws.
                    var field = char.ToUpper(shape[0]) + shape.Substring(1);
                    typeof(ShapesClicker).GetField(field).SetValue(clicker, shapeObject.AddComponent<UISprite>());
                    typeof(ShapesClicker).GetField(field + "Collider").SetValue(clicker, shapeObject.AddComponent<UIButtonSimple>());
                }
                // Tasks start inactive and are added in order, so find.Tasks[0] is Task1.
                taskObject.SetActive(false);
                find.Tasks.Add(taskObject);
            }

            var medal = Child(find.gameObject, "Medal");
            medal.AddComponent<UITexture>();
            find.Medal = medal.AddComponent<UIButtonSimple>();
            var medals = Child(find.gameObject, "SmallMedals");
            // Six textures named SmallMedal1 to SmallMedal6, kept in that order under SmallMedals.
            find.SmallMedal = Enumerable.Range(1, 6).Select(i => Child(medals, "SmallMedal" + i).AddComponent<UITexture>()).ToList();
            find.CupPrize = Child(find.gameObject, "Cup");
            find.TryAgain = Child(find.CupPrize, "TryAgain").AddComponent<UIButton>();
            find.Bg = Child(find.gameObject, "Background").AddComponent<UITexture>();
            var scale = find.Bg.gameObject.AddComponent<ScaleObject>();
            scale.Width = 1024;
            scale.Height = 768;
        }

        /// <summary>
        /// Steps frames while the summed time is below seconds, so zero or a negative value runs
        /// none, and 0.05 runs three (at t = 0, 0.02 and 0.04).
        /// </summary>
        public void Wait(float seconds)
        {
            for (var t = 0f; t < seconds; t += FrameTime) Engine.Step(FrameTime);
        }

        /// <summary>
        /// The name is lowercased, so "Menu" works. An unknown name returns false and changes
        /// nothing; otherwise the page is navigated to with a null argument and frames are run.
        /// </summary>
        public bool Go(string page)
        {
            PageBase target;
            if (!Pages.TryGetValue(page.ToLowerInvariant(), out target)) return false;
            App.NavigateTo(target, null);
            Wait(0.1f);
            return true;
        }

        /// <summary>
        /// Sends the OnClick message that NGUI would send, so UIButton and UIButtonSimple handlers
        /// on that object run. It returns false when GameObject.Find gives null.
        /// </summary>
        public bool Click(string name)
        {
            var go = GameObject.Find(name);
            if (go == null) return false;
            go.SendMessage("OnClick");
            Wait(0.1f);
            return true;
        }

        /// <summary>
        /// One Began touch at the start, ten Moved touches, then an Ended touch, each in its own
        /// frame. For drag 0 0 100 0 the Moved touches fall at x = 10, 20 and so on up to 100, so
        /// the last one is already at the end point.
        /// </summary>
        public void Drag(float x1, float y1, float x2, float y2)
        {
            const int steps = 10;
            Touch(x1, y1, TouchPhase.Began);
            for (var i = 1; i <= steps; i++) Touch(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps, TouchPhase.Moved);
            Touch(x2, y2, TouchPhase.Ended);
            // Clears the touches so later frames see no finger down.
            Input.touches = new Touch[0];
            Wait(0.1f);
        }

        private static void Touch(float x, float y, TouchPhase phase)
        {
            // Replaces every touch with this single one and steps one frame, so components read it
            // during that frame.
            Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
            Engine.Step(FrameTime);
        }

        /// <summary>
        /// One line per active object, with the state of its parts worth seeing.
        /// </summary>
        public string Show()
        {
            var text = new StringBuilder();
            foreach (var go in Engine.ActiveObjects)
            {
                text.Append(go.name);
                var t = go.transform;
                // Scale is printed only when x or y differs from 1 and position only when x or y
                // differs from 0; z is never checked.
                if (t.localScale.x != 1 || t.localScale.y != 1) text.Append(" scale=" + t.localScale);
                if (t.localPosition.x != 0 || t.localPosition.y != 0) text.Append(" position=" + t.localPosition);
                foreach (var component in Engine.ComponentsOf(go)) text.Append(Describe(component));
                text.AppendLine();
            }
            return text.ToString();
        }

        /// <summary>
        /// The first matching type decides the text. A texture counts as shown only when it is
        /// enabled and has a mainTexture. The decal is the material's "_DecalTex" texture. Any
        /// other component adds nothing.
        /// </summary>
        private static string Describe(Component component)
        {
            var texture = component as UITexture;
            if (texture != null) return texture.enabled && texture.mainTexture != null ? string.Format(" texture={0} {1}x{2}", texture.mainTexture.name, texture.mainTexture.width, texture.mainTexture.height) : " texture=hidden";
            if (component is UISprite) return ((UISprite)component).enabled ? " sprite=shown" : " sprite=hidden";
            if (component is UIButtonSimple) return ((UIButtonSimple)component).enabled ? " button" : " button=off";
            if (component is UILabel) return " \"" + ((UILabel)component).text + "\"";
            var renderer = component as MeshRenderer;
            if (renderer != null) return " decal=" + (renderer.material.GetTexture("_DecalTex") == null ? "none" : renderer.material.GetTexture("_DecalTex").name);
            var cube = component as Cube3D;
            if (cube != null) return " angle=" + cube.Angle;
            return string.Empty;
        }
    }
}
