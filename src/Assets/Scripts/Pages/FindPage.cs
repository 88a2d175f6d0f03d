/*
 * Runs a find-the-shape quiz. Each round shows one task object over a photo background, voices a
 * question for the current shape, and judges the taps that the task's ShapesClicker reports.
 * Shapes are queued from saved options so that shapes without a medal come first. Each shape is
 * asked three times before its medal is awarded and saved. Every voiced line goes through a
 * BlockClickShapes overload, whose one-shot DispatcherTimer clears the shared _clickOn flag when
 * the audio should end and, after a right answer, moves on through NextTask. When all six medals
 * are collected, the cup is shown and the saved medal flags are reset.
 */
using System;
using System.Collections.Generic;
using Assets.FenvilorLib.Unity3D.Application;
using Assets.FenvilorLib.Unity3D.Pages;
using Assets.FenvilorLib.Unity3D.StandardClassesExtended;
using Assets.FenvilorLib.Unity3D.Timer;
using Assets.Scripts.Pages.Find;
using UnityEngine;

// ReSharper disable RedundantDelegateCreation
// ReSharper disable SuggestUseVarKeywordEvident
// ReSharper disable CheckNamespace

namespace Assets.Scripts.Pages {
    /// <summary>
    /// Shared state: _clickOn true means taps on shapes and the medal are ignored. _indexTask is
    /// null until the first NextTask. _indexAnswer counts the asks of the current shape (1 to 3,
    /// then reset to 0 on the third). _indexShapes points into _shapes. _startPlay prefixes the
    /// next question with the start phrase.
    /// </summary>
    public class FindPage : PageBase {
        #region string

        // circle 
        private const string CircleString = "circle";
        // square
        private const string SquareString = "square";
        // rhombus
        private const string RhombusString = "rhombus";
        // oval
        private const string OvalString = "oval";
        // rectangle
        private const string RectangleString = "rectangle";
        // triangle
        private const string TriangleString = "triangle";

        #endregion string

        #region var and static

        // amount is hurray sound
        private const int AmountHurray = 21;
        // amount is oops sound
        private const int AmountOops = 7;
        // total amount of shapes without repetition
        private const int AmouyShapes = 6;

        private static Dictionary<string, int> fn;

        private static Dictionary<string, int> fo;
        // small medal collection
        private readonly List<string> _smallMedalName = new List<string>();
        // list of names of phrases for shuffle
        private readonly List<int> _phraseHurray = new List<int>();
        // list of names of phrases for shuffle
        private readonly List<int> _phraseOops = new List<int>();
        // list of shapes is main page
        private readonly List<string> _shapes = new List<string>();

        // Task list
        public List<GameObject> Tasks;
        // medal 
        public UIButtonSimple Medal;
        // small medal in collection
        public List<UITexture> SmallMedal;
        // cup prize
        public GameObject CupPrize;
        // try again button
        public UIButton TryAgain;

        // background
        public UITexture Bg;

        // iterator for hurray array
        private int _indexHurray;
        // iterator for oops array
        private int _indexOops;
        // timer
        private DispatcherTimer _timer;
        // this question (center and left)
        private FigureNameInTask _figureNameInTask;
        // scripte of shape clicker
        private ShapesClicker _shapesClick;
        // button is blocked
        private bool _clickOn;
        // index a task
        private int? _indexTask;
        // index is answer a question
        private int _indexAnswer;
        // index is shape
        private int _indexShapes;
        // name shape of question
        private string _questonShape;
        // start play ( intro)
        private bool _startPlay;

        #endregion var and static

        #region Lifecycle events

        /// <summary>
        /// Order matters here: LoadSetting must fill _shapes before NextTask calls CreateQuestion,
        /// and the clickers must be wired before NextTask asks GeneratorQuations for a level.
        /// </summary>
        protected override void Start() {
            base.Start();
            // Try again clears only the in-memory collection and the small medal slots, and leaves
            // the saved option flags as they are; it then voices the current question.
            EventDelegate.Add(TryAgain.onClick, delegate {
                _smallMedalName.Clear();
                foreach (var item in SmallMedal) {
                    item.enabled = false;
                }
                CupPrize.SetActive(false);
                PlayQuestion();
            });
            
            // init list of phrases for shuffle
            for (int i = 0; i < AmountHurray; i++) {
                // Phrase ids are 1-based, so clips are looked up as FindPage/phrase_hurray/1 to 21
                // and FindPage/phrase_oops/1 to 7.
                _phraseHurray.Add(i + 1);
            }
            for (int i = 0; i < AmountOops; i++) {
                _phraseOops.Add(i + 1);
            }
            // shuffle phrases
            _phraseHurray.Shuffle();
            // Both lists are read in order through _indexHurray and _indexOops and reshuffled on
            // wrap, so each phrase plays once per pass.
            _phraseOops.Shuffle();

            // Tapping the medal voices the first ask of the new shape, which CreateQuestion left
            // silent; taps are ignored while the medal voice plays.
            Medal.Click += (sender, args) => {
                if (_clickOn) {
                    return;
                }
                Medal.gameObject.SetActive(false);
                PlayQuestion();
            };
            LoadSetting();
            InitQuestionShapesClicker();
            NextTask();
        }

        public override void OnNavigatedTo(object arg) {
            FlurryAgent.Instance.logEvent("Start Find Shapes");
            // hide shape
            if (Medal.gameObject) {
                Medal.gameObject.SetActive(false);
            }
            if (CupPrize) {
                CupPrize.SetActive(false);
            }
            // save setting
            if (_smallMedalName.Count == AmouyShapes) {
                SaveSetting();
            }
            _startPlay = true;
            // init
            _indexTask = null;
            _indexAnswer = 0;
            _indexShapes = 0;
            _questonShape = string.Empty;
            _indexHurray = 0;
            _indexOops = 0;
            // _shapes is filled only by LoadSetting, which always adds all six names, so it is
            // empty only before Start has run; in that case tasks are just hidden and Start does
            // the loading.
            if (_shapes.Count > 0) {
                _phraseHurray.Shuffle();
                _phraseOops.Shuffle();
                LoadSetting();
                NextTask();
            } else {
                // hide task
                foreach (GameObject item in Tasks) {
                    item.gameObject.SetActive(false);
                }
            }
            base.OnNavigatedTo(arg);
        }

        /// <summary>
        /// load user setting
        /// </summary>
        private void LoadSetting() {
            // A true option flag means that shape's medal is already earned. Unearned shapes go
            // into _shapes and are shuffled; earned ones are appended afterwards in their own
            // shuffled order, so unearned shapes are asked first. With Oval and Square earned,
            // _shapes holds the other four in random order, then Oval and Square.
            List<string> tmpShapes = new List<string>();
            OptionsProvider options = Application.AppOptions;
            _shapes.Clear();
            _smallMedalName.Clear();
            if (options.Circle) {
                tmpShapes.Add(CircleString);
            } else {
                _shapes.Add(CircleString);
            }
            if (options.Oval) {
                tmpShapes.Add(OvalString);
            } else {
                _shapes.Add(OvalString);
            }
            if (options.Rectangle) {
                tmpShapes.Add(RectangleString);
            } else {
                _shapes.Add(RectangleString);
            }
            if (options.Rhombus) {
                tmpShapes.Add(RhombusString);
            } else {
                _shapes.Add(RhombusString);
            }
            if (options.Square) {
                tmpShapes.Add(SquareString);
            } else {
                _shapes.Add(SquareString);
            }
            if (options.Triangle) {
                tmpShapes.Add(TriangleString);
            } else {
                _shapes.Add(TriangleString);
            }
            // shuffle all shapes
            _shapes.Shuffle();
            // shuffle small medals
            tmpShapes.Shuffle();
            // hide small medal in collection
            foreach (var item in SmallMedal) {
                item.enabled = false;
            }
            // load small medals
            for (int i = 0; i < tmpShapes.Count; i++) {
                // Earned shapes fill slots 0 to n-1, so SmallMedal needs at least one entry per
                // earned shape; the remaining slots stay hidden for ShowMedal to fill.
                _smallMedalName.Add(tmpShapes[i]);
                _shapes.Add(tmpShapes[i]);
                Texture tmpTex = Resources.Load("Images/medal_small_" + tmpShapes[i]) as Texture;
                SmallMedal[i].mainTexture = tmpTex;
                SmallMedal[i].enabled = true;
            }
        }

        /// <summary>
        /// Voices the start phrase, then the first ask; _indexAnswer is 1 after NextTask, so the
        /// question clip ends in _0, and taps stay blocked for both clips.
        /// </summary>
        public override void OnNavigatedToCompleted() {
            ApplicationBase.MediaPlayer.StopAllSounds();
            // play rasbar and qestion
            string questionSound = "FindPage/can_you_find/" + _questonShape + "_" + (_indexAnswer - 1);
            // If PlaySoundsLine throws, the error is only logged, _startPlay stays true and no
            // block timer is started.
            try {
                ApplicationBase.MediaPlayer.PlaySoundsLine("FindPage/phrase_start", questionSound);
                _startPlay = false;
                BlockClickShapes("FindPage/phrase_start", questionSound);
            } catch (Exception) {
                Debug.Log("Error! Sound not found");
            }
            base.OnNavigatedToCompleted();
        }

        public override void OnNavigatedFrom() {
            ApplicationBase.MediaPlayer.StopAllSounds();
            Resources.UnloadUnusedAssets();
            base.OnNavigatedFrom();
        }

        public override void OnNavigatedFromCompleted() {
            foreach (GameObject item in Tasks) {
                item.gameObject.SetActive(false);
            }
            base.OnNavigatedFromCompleted();
        }

        /// <summary>
        /// Play question phrase and block click
        /// </summary>
        private void PlayQuestion() {
            // At six medals the cup replaces the question and the saved flags are reset, while
            // _smallMedalName stays full until Try again clears it.
            if (_smallMedalName.Count == AmouyShapes) {
                ApplicationBase.MediaPlayer.StopAllSounds();
                ApplicationBase.MediaPlayer.PlaySound("FindPage/magic_bell");
                CupPrize.SetActive(true);
                SaveSetting();
            } else {
                ApplicationBase.MediaPlayer.StopAllSounds();
                string questionSound = "FindPage/can_you_find/" + _questonShape + "_" + (_indexAnswer - 1);
                try {
                    if (_startPlay) {
                        ApplicationBase.MediaPlayer.PlaySoundsLine("FindPage/phrase_start", questionSound);
                        _startPlay = false;
                        BlockClickShapes("FindPage/phrase_start", questionSound);
                    } else {
                        ApplicationBase.MediaPlayer.PlaySoundsLine(questionSound);
                        BlockClickShapes(questionSound);
                    }
                } catch (Exception) {
                    Debug.Log("Error! Sound not found");
                }
            }
        }

        /// <summary>
        /// Save user setting
        /// </summary>
        /// <param name="shapes"></param>
        private void SaveSetting(IEnumerable<string> shapes) {
            // Only ever sets flags to true; names outside the six constants are skipped, and flags
            // for shapes not in the list keep their value.
            OptionsProvider options = Application.AppOptions;
            foreach (var item in shapes) {
                switch (item) {
                    case CircleString:
                        options.Circle = true;
                        break;
                    case OvalString:
                        options.Oval = true;
                        break;
                    case RectangleString:
                        options.Rectangle = true;
                        break;
                    case RhombusString:
                        options.Rhombus = true;
                        break;
                    case SquareString:
                        options.Square = true;
                        break;
                    case TriangleString:
                        options.Triangle = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Reset user setting
        /// </summary>
        private void SaveSetting() {
            // This overload clears every saved medal flag; it runs when the collection reaches
            // six.
            OptionsProvider options = Application.AppOptions;
            options.Circle = false;
            options.Oval = false;
            options.Rectangle = false;
            options.Rhombus = false;
            options.Square = false;
            options.Triangle = false;
        }

        #endregion Public and Protected

        #region Private

        /// <summary>
        /// Init shapes click in tasks
        /// </summary>
        private void InitQuestionShapesClicker() {
            // Each task's clicker is initialised, routed to ShapesClick and registered with
            // GeneratorQuations together with its own index and the last task index, before
            // NextTask calls CreateLevel.
            GeneratorQuations tmpGeneratorQuations = gameObject.GetComponent<GeneratorQuations>();
            for (int i = 0; i < Tasks.Count; i++) {
                ShapesClicker tmpShapesClicker = Tasks[i].GetComponent<ShapesClicker>();
                tmpShapesClicker.Init();
                tmpShapesClicker.ShapesClick += ShapesClick;
                tmpGeneratorQuations.Init(Tasks.Count - 1, i, tmpShapesClicker);
            }
        }

        /// <summary>
        /// create, организует вопрос в задачу
        /// </summary>
        private void CreateQuestion() {
            // Called once per task by NextTask. Each shape is asked three times in a row:
            // _indexAnswer goes 1, 2, 3, and the clip suffix is _indexAnswer - 1, so the clips end
            // in _0, _1 and _2.
            _questonShape = _shapes[_indexShapes];
            Debug.Log(_questonShape + "  " + _indexAnswer);
            _indexAnswer++;
            // Third ask: voice clip _2, reset _indexAnswer to 0 and advance _indexShapes now.
            // _questonShape keeps naming this shape until the next call, and the 0 makes the
            // correct-answer timer award the medal. After the last shape, the list is reshuffled
            // and starts over.
            if (_indexAnswer >= 3) {
                ApplicationBase.MediaPlayer.StopAllSounds();
                // play question
                var questionSound = "FindPage/can_you_find/" + _questonShape + "_" + (_indexAnswer - 1);
                try {
                    ApplicationBase.MediaPlayer.PlaySoundsLine(questionSound);
                    BlockClickShapes(questionSound);
                } catch (Exception) {
                    Debug.Log("Error! Sound not found");
                }
                _indexAnswer = 0;
                _indexShapes++;
                if (_indexShapes >= _shapes.Count) {
                    _indexShapes = 0;
                    _shapes.Shuffle();
                }
            } else if (_indexAnswer > 1) {
                // Second ask voices clip _1. The first ask is voiced elsewhere: by
                // OnNavigatedToCompleted, PlayQuestion or the medal tap.
                ApplicationBase.MediaPlayer.StopAllSounds();
                // play question
                var questionSound = "FindPage/can_you_find/" + _questonShape + "_" + (_indexAnswer - 1);
                try {
                    ApplicationBase.MediaPlayer.PlaySoundsLine(questionSound);
                    BlockClickShapes(questionSound);
                } catch (Exception) {
                    Debug.Log("Error! Sound not found");
                }
            }
        }

        /// <summary>
        /// Show medal 
        /// </summary>
        /// <param name="shape"></param>
        private void ShowMedal(string shape) {
            // Shows and voices the large medal; _questonShape still names the completed shape
            // because NextTask runs after this call.
            Medal.enabled = false;
            Medal.gameObject.SetActive(true);
            // change medal
            try {
                Texture tmpTexture = Resources.Load("Images/medal_" + shape) as Texture;
                UITexture tmpTex = Medal.GetComponent<UITexture>();
                tmpTex.mainTexture = tmpTexture;
            } catch (Exception) {
                Debug.Log("Error! Image not found");
            }
            Medal.enabled = true;
            // play medal voice
            var questionSound = "FindPage/medal/" + _questonShape;
            try {
                ApplicationBase.MediaPlayer.PlaySoundsLine(questionSound);
                BlockClickShapes(questionSound);
            } catch (Exception) {
                Debug.Log("Error! Sound not found");
            }
            // A shape already collected, reached again after the order wraps, adds no slot and
            // triggers no save.
            if (_smallMedalName.IndexOf(shape) < 0) {
                _smallMedalName.Add(shape);
                for (int i = 0; i < SmallMedal.Count; i++) {
                    // we add small medal to collection
                    if (!SmallMedal[i].enabled) {
                        // The medal fills the first hidden slot and the whole collection is saved.
                        // If every slot is enabled, the name is still recorded but nothing is
                        // shown or saved.
                        try {
                            Texture tmpTexture = Resources.Load("Images/medal_small_" + shape) as Texture;
                            SmallMedal[i].mainTexture = tmpTexture;
                        } catch (Exception) {
                            Debug.Log("Error! Image not found");
                        }
                        SmallMedal[i].enabled = true;
                        SaveSetting(_smallMedalName);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// shape click handler (answer)
        /// </summary>
        private void ShapesClick(string shape) {
            // Subscribed to every task's ShapesClicker; the tapped name is compared with
            // _questonShape.
            bool correct = false;
            if (_clickOn) {
                // if clicker blocked
                return;
            }
            UISprite bg = null;
            // Set at once so a second tap cannot slip in; the answer overload of BlockClickShapes
            // does not set it itself.
            _clickOn = true;
            // Shows the tapped shape's highlight on the current task, if it has one. bg is kept so
            // that a wrong answer can hide the highlight again; an unknown name leaves bg null.
            switch (shape) {
                case SquareString:
                    if (_shapesClick.Square != null) {
                        _shapesClick.Square.enabled = true;
                    }
                    bg = _shapesClick.Square;
                    break;
                case CircleString:
                    if (_shapesClick.Circle != null) {
                        _shapesClick.Circle.enabled = true;
                    }
                    bg = _shapesClick.Circle;
                    break;
                case OvalString:
                    if (_shapesClick.Oval != null) {
                        _shapesClick.Oval.enabled = true;
                    }
                    bg = _shapesClick.Oval;
                    break;
                case RectangleString:
                    if (_shapesClick.Rectangle != null) {
                        _shapesClick.Rectangle.enabled = true;
                    }
                    bg = _shapesClick.Rectangle;
                    break;
                case RhombusString:
                    if (_shapesClick.Rhombus != null) {
                        _shapesClick.Rhombus.enabled = true;
                    }
                    bg = _shapesClick.Rhombus;
                    break;
                case TriangleString:
                    if (_shapesClick.Triangle != null) {
                        _shapesClick.Triangle.enabled = true;
                    }
                    bg = _shapesClick.Triangle;
                    break;

            }
            if (shape == _questonShape) {
                correct = true;
            }
            Sounds(shape, correct, bg);
        }

        /// <summary>
        /// play sound
        /// </summary>
        /// <param name="shape">shape name</param>
        /// <param name="correct"></param>
        /// <param name="shapesBg"></param>
        private void Sounds(string shape, bool correct, UISprite shapesBg) {
            // FigureNameInTask gets the shape and the 1-based task number (for example, _indexTask
            // 0 gives TaskNumber 1) to name the tapped element.
            _figureNameInTask = gameObject.GetComponent<FigureNameInTask>();
            if (_indexTask != null) {
                _figureNameInTask.NumberAndShapeTask = new FigureNameInTask.IntAndString { Shape = shape, TaskNumber = _indexTask.Value + 1 };
                ApplicationBase.MediaPlayer.StopAllSounds();
                // FigureName forms the clip path FindPage/<shape>/<FigureName>; when it is null,
                // no sound plays and no timer starts.
                if (_figureNameInTask.FigureName == null) {
                    Debug.Log("Error! figure name on the specified criteria not found");
                } else if (!correct) {
                    // play sound if click on invalid shapes
                    string phraseOops = "FindPage/phrase_oops/" + _phraseOops[_indexOops];
                    // With 7 oops phrases, the eighth wrong tap wraps to index 0 of a reshuffled
                    // list; the hurray counter advances independently.
                    _indexOops++;
                    if (_indexOops >= _phraseOops.Count) {
                        _indexOops = 0;
                        _phraseOops.Shuffle();
                    }
                    // name button + side number
                    var nameElement = "FindPage/" + shape + "/" + _figureNameInTask.FigureName;
                    string weAreLooking = "FindPage/we_are_looking/" + _questonShape;
                    try {
                        // Wrong answer: oops phrase, the tapped element's name, then the wanted
                        // shape. The same task stays up.
                        ApplicationBase.MediaPlayer.PlaySoundsLine(phraseOops, nameElement, weAreLooking);
                        BlockClickShapes(false, shapesBg, shape, phraseOops, nameElement, weAreLooking);
                    } catch (Exception) {
                        Debug.Log("Error! Sounds not found");
                    }
                } else {
                    // play sound if click on valid shapes
                    // hurrah phrase
                    string hurrahPhrase = "FindPage/phrase_hurray/" + _phraseHurray[_indexHurray];
                    // name button + side number
                    var nameElement = "FindPage/" + shape + "/" + _figureNameInTask.FigureName;
                    _indexHurray++;
                    if (_indexHurray >= _phraseHurray.Count) {
                        _indexHurray = 0;
                        _phraseHurray.Shuffle();
                    }
                    try {
                        // Right answer: hurray phrase and the element's name; the timer then moves
                        // to the next task.
                        ApplicationBase.MediaPlayer.PlaySoundsLine(hurrahPhrase, nameElement);
                        BlockClickShapes(true, shapesBg, shape, hurrahPhrase, nameElement);
                    } catch (Exception) {
                        Debug.Log("Error! Sounds not found");
                    }
                }
            } else {
                // error
                Debug.LogError("Task is empty");
            }
        }

        /// <summary>
        /// Block click and set work timer
        /// </summary>
        /// <param name="soundName">sound names</param>
        private void BlockClickShapes(params string[] soundName) {
            // Blocks taps for the clips plus 500 ms between consecutive clips: each clip adds its
            // duration plus 500, and the final 500 is removed. Clips of 1200 and 800 ms give (1700
            // + 1300) - 500 = 2500 ms.
            double time = 0f;
            foreach (var item in soundName) {
                time += ApplicationBase.MediaPlayer.GetSoundDuration(item).TotalMilliseconds + 500f;
            }
            time -= 500f;
            var timeSpan = TimeSpan.FromMilliseconds(time);
            // Only one block timer exists at a time; a newer sound sequence replaces the pending
            // one, whose Tick then never runs.
            if (_timer != null) {
                Destroy(_timer);
            }
            _timer = gameObject.AddComponent<DispatcherTimer>();
            _timer.Interval = timeSpan;
            _timer.IsLooped = false;
            _timer.Tick += delegate {
                _clickOn = false;
            };
            _timer.Begin();
            _clickOn = true;
        }

        /// <summary>
        /// Block click and set work timer
        /// </summary>
        /// <param name="correct">whether the pressed button to be the answer</param>
        /// <param name="shapesBg">background button</param>
        /// <param name="soundName">sound names</param>
        private void BlockClickShapes(bool correct, UISprite shapesBg, string shape, params string[] soundName) {
            // Same timing as the other overload, but the Tick depends on the answer; _clickOn was
            // already set by ShapesClick.
            double time = 0f;
            foreach (var item in soundName) {
                time += ApplicationBase.MediaPlayer.GetSoundDuration(item).TotalMilliseconds + 500f;
            }
            time -= 500f;
            var timeSpan = TimeSpan.FromMilliseconds(time);
            if (_timer != null) {
                Destroy(_timer);
            }
            _timer = gameObject.AddComponent<DispatcherTimer>();
            _timer.Interval = timeSpan;
            _timer.IsLooped = false;
            if (!correct) {
                _timer.Tick += (s, e) => {
                    shapesBg.enabled = false;
                    _clickOn = false;
                };
            } else {
                // _indexAnswer 0 means CreateQuestion just finished the third ask, so the medal is
                // shown before NextTask picks the next shape.
                _timer.Tick += delegate {
                    _clickOn = false;
                    if(_indexAnswer == 0) {
                        ShowMedal(shape);
                    }
                    NextTask();
                };
        }
            _timer.Begin();
}

        /// <summary>
        /// Next task
        /// </summary>
        private void NextTask() {
            // CreateQuestion must run before CreateLevel, because the task index is chosen for the
            // new _questonShape.
            Resources.UnloadUnusedAssets();
            if(_indexTask != null) {
                Tasks[_indexTask.Value].SetActive(false);
            }
            CreateQuestion();
            GeneratorQuations tmpGeneratorQuations = gameObject.GetComponent<GeneratorQuations>();
            _indexTask = tmpGeneratorQuations.CreateLevel(_questonShape);
            Tasks[_indexTask.Value].SetActive(true);
            // The photo is a TextAsset named photo_<index+1> that is decoded at runtime. LoadImage
            // replaces the 4x4 placeholder size with the image's own size, and task index 2 loads
            // LoadImages/photo_3.
            var tmpBg = Resources.Load("LoadImages/photo_" + (_indexTask.Value + 1)) as TextAsset;
            var texture2D = new Texture2D(4, 4, TextureFormat.RGB24, false);
            texture2D.LoadImage(tmpBg.bytes);
            Bg.mainTexture = texture2D;
            // ShapesClick uses _shapesClick, so it must point at the task now shown.
            _shapesClick = Tasks[_indexTask.Value].GetComponent<ShapesClicker>();
            _shapesClick.HideShapeInit();
        }
        #endregion Private
    }
}
