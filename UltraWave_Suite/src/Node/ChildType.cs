namespace UltraWave_Suite.Node
{
    /// <summary>
    /// Kind of children a tree node holds, as GARRALIA170Sync asks it. Measurement points are the
    /// category children of NodeBusinessLogic.ChildNodeTypes.
    /// </summary>
    public static class ChildType
    {
        public const NodeBusinessLogic.ChildNodeTypes Measurement = NodeBusinessLogic.ChildNodeTypes.Category;
    }
}
