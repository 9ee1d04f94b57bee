/*
 * Builds the body of an HTTP POST in memory from a list of parameters and sends it. The body is
 * either URL-encoded name=value pairs or multipart form data, where file parameters carry the
 * file's bytes. The whole answer comes back as bytes, or parsed as XML by the second method.
 * PostDataParam turns every value into a string when it is built, so the body writer only handles
 * text and file paths. Each call creates its own request; only the credentials, app name and
 * tracing flag persist between calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace WebserviceInterface.Helpers
{
    /// <summary>
    /// How the parameters of a request are put into the body of the HTTP POST.
    /// </summary>
    public enum TransmissionMethod
    {
        formData,
        formUrlencoded
    }

    public enum PostDataParamType
    {
        Field,
        File
    }

    /// <summary>
    /// One posted parameter. For a File parameter the value is the path of the file whose content
    /// is sent.
    /// </summary>
    public class PostDataParam
    {
        /// <summary>
        /// A parameter without a type is a plain form field.
        /// </summary>
        public PostDataParam(string _name, object _value) : this(_name, _value, PostDataParamType.Field)
        {
        }

        public PostDataParam(string _name, object _value, PostDataParamType _type)
        {
            Name = _name;
            // Formatted with the current culture: callers that post floats set it beforehand.
            Value = Convert.ToString(_value) ?? string.Empty;
            Type = _type;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
        public PostDataParamType Type { get; private set; }
    }

    /// <summary>
    /// Posts parameters to a URL with the user's credentials (HTTP basic authentication) and
    /// returns the answer. A non-success HTTP status throws a WebException.
    /// </summary>
    public class GenericWebConnection
    {
        private string m_appName;
        private bool m_debugTracing;

        public GenericWebConnection(string _userName, string _password, string _appName, bool _debugTracing)
        {
            // Null credentials become empty strings, so the length test in GetWebResponse never
            // meets null; an empty user name means no Authorization header is sent.
            UserName = _userName ?? string.Empty;
            Password = _password ?? string.Empty;
            m_appName = _appName;
            m_debugTracing = _debugTracing;
        }

        public string UserName { get; private set; }
        public string Password { get; private set; }

        public byte[] GetWebResponse(string _url, List<PostDataParam> _data = null, TransmissionMethod _method = TransmissionMethod.formData)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_url);
            request.Method = "POST";
            request.UserAgent = m_appName;
            if (UserName.Length > 0)
            {
                // The header carries user:password as UTF-8 in base64; for example user "a" and
                // password "b" give "a:b", which becomes "Basic YTpi".
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(UserName + ":" + Password));
            }

            // The body is buffered first because ContentLength must be set before the request
            // stream is opened below.
            MemoryStream body = new MemoryStream();
            if (_method == TransmissionMethod.formUrlencoded)
            {
                request.ContentType = "application/x-www-form-urlencoded";
                List<string> pairs = new List<string>();
                // Null data gives an empty body here; in the multipart branch it leaves only the
                // closing boundary.
                foreach (PostDataParam param in _data ?? new List<PostDataParam>())
                {
                    // Both name and value are encoded; for example the value "a b" is sent as
                    // "a+b".
                    pairs.Add(WebUtility.UrlEncode(param.Name) + "=" + WebUtility.UrlEncode(param.Value));
                }
                WriteText(body, string.Join("&", pairs));
            }
            else
            {
                // A fresh boundary is made per request; format "N" gives 32 hex digits without
                // hyphens.
                string boundary = "----" + Guid.NewGuid().ToString("N");
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                foreach (PostDataParam param in _data ?? new List<PostDataParam>())
                {
                    WriteText(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + param.Name + "\"");
                    if (param.Type == PostDataParamType.File)
                    {
                        // Only the file name, without its directory, is sent as filename. The file
                        // is read whole into memory, and a missing file throws before anything is
                        // sent.
                        WriteText(body, "; filename=\"" + Path.GetFileName(param.Value) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                        byte[] content = File.ReadAllBytes(param.Value);
                        body.Write(content, 0, content.Length);
                    }
                    else
                    {
                        WriteText(body, "\r\n\r\n" + param.Value);
                    }
                    // CRLF closes each part before the next boundary line.
                    WriteText(body, "\r\n");
                }
                // The trailing "--" marks the end of the multipart body.
                WriteText(body, "--" + boundary + "--\r\n");
            }

            request.ContentLength = body.Length;
            using (Stream requestStream = request.GetRequestStream())
            {
                body.WriteTo(requestStream);
            }

            using (WebResponse response = request.GetResponse())
            using (MemoryStream answer = new MemoryStream())
            {
                // The answer is copied fully into memory, so the response can be disposed before
                // the bytes are returned.
                response.GetResponseStream().CopyTo(answer);
                if (m_debugTracing)
                {
                    Trace.WriteLine(m_appName + ": POST " + _url + " answered " + answer.Length.ToString() + " bytes");
                }
                return answer.ToArray();
            }
        }

        public XmlDocument GetWebResponseAsXml(string _url, List<PostDataParam> _data, TransmissionMethod _method = TransmissionMethod.formData)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // A malformed answer makes Load throw an XmlException.
            xmlDoc.Load(new MemoryStream(GetWebResponse(_url, _data, _method)));
            return xmlDoc;
        }

        private static void WriteText(MemoryStream _stream, string _text)
        {
            // All text parts of the body are written as UTF-8.
            byte[] bytes = Encoding.UTF8.GetBytes(_text);
            _stream.Write(bytes, 0, bytes.Length);
        }
    }
}
