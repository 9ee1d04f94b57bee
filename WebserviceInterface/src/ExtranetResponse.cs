using System.Collections.Generic;
using System.Xml;

namespace WebserviceInterface
{
    /// <summary>
    /// Outcome of an extranet call: status, the steps tried (actions), the XML answers received
    /// and the objects read from them.
    /// </summary>
    public class ExtranetResponse
    {
        /// <summary>
        /// Success has two names: ExtranetProxy tests OK, its callers test NoError.
        /// </summary>
        public enum Status
        {
            OK,
            NoError = OK,
            NOK
        }

        public Status status = Status.OK;
        public string message = string.Empty;
        public int newId;
        public List<string> actions = new List<string>();
        public List<XmlDocument> xmlDocs = new List<XmlDocument>();
        public List<object> objects = new List<object>();
    }

    /// <summary>
    /// Outcome of an extranet call that may also bring back files (name and content).
    /// </summary>
    public class Result
    {
        public enum ResultStatus
        {
            OK,
            NOK
        }

        public ResultStatus status = ResultStatus.OK;
        public string message = string.Empty;
        public int newId;
        public List<string> actions = new List<string>();
        public List<XmlDocument> responses = new List<XmlDocument>();
        public Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
    }
}
