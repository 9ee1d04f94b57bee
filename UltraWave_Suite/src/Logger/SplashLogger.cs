/*
 * Shows log output on a splash form that it creates and displays as soon as it is constructed.
 * SplashMessage text and SplashLicence text go to that form, and Deactivate hides, closes and
 * releases it.
 */
namespace UltraWave_Suite.Logger
{
    public class SplashLogger : ILog
    {
        private Base_Forms.SplashForm splash ;
        
        //ILog Membership
        
        public SplashLogger()
        {
            //Show the splash 
            splash = new Base_Forms.SplashForm();
            splash.Show();          
        }

        public void Terminate()
        {
        }

        /// <summary>
        /// Messages of any other level are dropped. Update makes the form repaint at once, so the
        /// new text shows even while the calling thread stays busy.
        /// </summary>
        public void LogMsg(string logMessage, Log.Level level)
        {
            if(level == Log.Level.SplashMessage)
            {
                splash.DisplayText(logMessage);
                splash.Update();
            }

            if (level == Log.Level.SplashLicence)
            {
                splash.DisplayLicence(logMessage);
                splash.Update();
            }
            //do nothing for other levels
        }

        public void Deactivate(){
            splash.Visible = false;
            splash.Update();
            splash.Close();
            // Deactivate has to be the last call, because once the field is cleared the form can
            // no longer show splash-level messages.
            splash = null;
        }

        public override string ToString()
        {
            return "SplashLogger";
        }

        public bool p_Status
        {
            get
            {
               return true;               
            }
        }
    }
}
