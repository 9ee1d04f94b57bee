// Stand-in for FSM.DotNetSSH (java.util.Hashtable): the session options handed to Session.setConfig.
using System.Collections.Generic;

namespace FSM.DotNetSSH.java.util
{
    public class Hashtable
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public void put(string key, string value)
        {
            Values[key] = value;
        }
    }
}
