/*
 * Ordering choices node_id, node_order or both, numbered 0 to 2.
 */
namespace UltraWave_Suite.Persistency.Model.Filters
{
    public enum OrderBy
    {
        node_id,
        node_order,
        node_id_and_node_order
    }
}
