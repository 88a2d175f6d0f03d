/*
 * Passes the root object and sound folder path unchanged to MediaPlayerBase.
 */
using Assets.FenvilorLib.Unity3D.Media;
using UnityEngine;

namespace Assets.Scripts

{
    public class MediaPlayer : MediaPlayerBase
    {
        public MediaPlayer(GameObject root, string soundsPath) : base(root, soundsPath)
        {}
    }
}
