/*
 * A logger that accepts every ILog call and does nothing with it: messages are dropped, Terminate
 * and Deactivate are empty, and its status is always true.
 */
namespace UltraWave_Suite.Logger
{
    public class DebugLogger : ILog
    {
       
        public DebugLogger()
        {

        }

        //ILog Membership

        public void Terminate()
        {
            //Do nothing;
        }

        public void LogMsg(string logMessage, Log.Level level)
        {
            //Do nothing for DebbugLogger            
        }

        public void Deactivate()
        {
            //do nothing
        }
               
        public override string ToString()
        {
            return "DebugLogger";
        }
        
        /// <summary>
        /// Hard-wired to true; nothing in this class can change it.
        /// </summary>
        public bool p_Status
        {
            get
            {
                return true;
            }
        }
    }
}
