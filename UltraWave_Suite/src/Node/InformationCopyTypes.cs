namespace UltraWave_Suite.Node
{
    /// <summary>
    /// What the main form holds for pasting into another data folder: nothing, or a tree branch.
    /// </summary>
    public enum InformationCopyTypes
    {
        None,
        Tree
    }
}
