/*
 * Gives MainForm one shared static mutex and an enum of popup kinds.
 */
using System.Windows.Forms;
using System.Threading;

namespace UltraWave_Suite
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Unnamed and unowned when created, so it only synchronizes threads within this process.
        /// </summary>
        public static Mutex mut = new Mutex();
        public enum PopupTypes
        {
            none, UASupdate, Deviceupdate, DatabaseServerUpdate
        }
    }   
}
