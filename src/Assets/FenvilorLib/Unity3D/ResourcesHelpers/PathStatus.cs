namespace Assets.FenvilorLib.Unity3D.ResourcesHelpers
{
    /// <summary>
    /// Resource path status.
    /// </summary>
    public enum PathStatus
    {
        /// <summary>
        /// Path is '' or null.
        /// </summary>
        EmptyPath,

        /// <summary>
        /// Correct path to resources.
        /// </summary>
        CorrectPath,

        /// <summary>
        /// File does not exist.
        /// </summary>
        FileDoesNotExist,

        /// <summary>
        /// Path is not in Resource folder.
        /// </summary>
        OutsideOfResources
    }
}
