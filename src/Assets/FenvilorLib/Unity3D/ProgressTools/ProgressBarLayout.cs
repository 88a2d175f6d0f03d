namespace Assets.FenvilorLib.Unity3D.ProgressTools
{
    /// <summary>
    /// Coords of ProgressBar.
    /// </summary>
    public enum ProgressBarLayout
    {
        /// <summary>
        /// Top of scream.
        /// </summary>
        TopOfScreen,

        /// <summary>
        /// Bottom of scream.
        /// </summary>
        BottomOfScreen
    }
}
