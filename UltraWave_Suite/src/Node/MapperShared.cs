/*
 * Delegate type whose handlers receive one integer counter value.
 */
namespace UltraWave_Suite.Node
{
    public delegate void NodeInsertUpdateCounter(int value);
}
