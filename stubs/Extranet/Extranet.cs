// Stand-in for the maker's extranet, the web service that WebserviceInterface's ExtranetProxy posts to. It listens on
// Extranet.URL_BASE of GARRALIA.SharedClasses.dll.config and serves the routes that file names: the PCB lookup and the
// update request. It prints each posted request with its form fields. Its folder holds pcbs.xml (<pcbs><pcb id=".."
// pcb_serial_id=".." .../></pcbs>, the PCBs it knows) and the update images as <software code>/<version>/<file>; an
// update request is answered with the images newer than the version asked about, to be fetched by FTP from that folder.
// Usage: mono Extranet.exe [folder, default /srv/ftp] [FTP host, default 127.0.0.1]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using GARRALIA.SharedClasses.Helpers;

namespace Extranet
{
    public static class Program
    {
        private static string s_Folder;
        private static string s_FtpHost;
        private static int s_LastRequestId;

        public static void Main(string[] args)
        {
            s_Folder = args.Length > 0 ? args[0] : "/srv/ftp";
            s_FtpHost = args.Length > 1 ? args[1] : "127.0.0.1";
            string baseUrl = General.GetAppSetting("Extranet.URL_BASE");
            Dictionary<string, Func<Dictionary<string, string>, string>> routes = new Dictionary<string, Func<Dictionary<string, string>, string>>
            {
                { new Uri(baseUrl + General.GetAppSetting("Extranet.URL_PCB_LOOKUP")).AbsolutePath, LookupPcb },
                { new Uri(baseUrl + General.GetAppSetting("Extranet.URL_UPDATEREQUEST_SAVE")).AbsolutePath, SaveUpdateRequest },
            };
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            Console.WriteLine("Extranet stand-in on " + baseUrl + ", folder " + s_Folder);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string path = context.Request.Url.AbsolutePath;
                Dictionary<string, string> form = Form(context.Request.ContentType ?? "", new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd());
                Console.WriteLine("POST " + path + " " + string.Join("&", form.Select(f => f.Key + "=" + f.Value)));
                string xml = routes.ContainsKey(path) ? routes[path](form) : null;
                byte[] answer = Encoding.UTF8.GetBytes(xml ?? "");
                context.Response.StatusCode = xml == null ? 404 : 200;
                context.Response.ContentType = "text/xml";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        /// <summary>The fields of a form post, url-encoded or multipart; a repeated field keeps its last value.</summary>
        private static Dictionary<string, string> Form(string contentType, string body)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            bool multipart = contentType.StartsWith("multipart/form-data");
            foreach (Match field in Regex.Matches(body, multipart ? "name=\"([^\"]*)\"\r\n\r\n(.*?)\r\n--" : "([^&=]+)=([^&]*)", RegexOptions.Singleline))
                form[multipart ? field.Groups[1].Value : WebUtility.UrlDecode(field.Groups[1].Value)] = multipart ? field.Groups[2].Value : WebUtility.UrlDecode(field.Groups[2].Value);
            return form;
        }

        private static string Response(string data)
        {
            return "<response><status code=\"OK\"/><output><data>" + data + "</data></output></response>";
        }

        private static string LookupPcb(Dictionary<string, string> form)
        {
            string file = Path.Combine(s_Folder, "pcbs.xml");
            XmlDocument pcbs = new XmlDocument();
            if (File.Exists(file))
                pcbs.Load(file);
            XmlNode pcb = pcbs.SelectNodes("/pcbs/pcb").Cast<XmlElement>().FirstOrDefault(p => p.GetAttribute("pcb_serial_id") == form["data[Pcb][pcb_serial_id]"]);
            return Response(pcb == null ? "" : pcb.OuterXml);
        }

        /// <summary>
        /// A device request (it names the updating software) asks about the device's update package version and gets
        /// device images; any other request asks about the software's own version and gets software images.
        /// </summary>
        private static string SaveUpdateRequest(Dictionary<string, string> form)
        {
            bool device = form.ContainsKey("data[UpdatingSoftware][code]");
            string code = form["data[Software][code]"];
            string asked;
            form.TryGetValue(device ? "data[UpdateRequestDevice][update_package_version_no]" : "data[UpdateRequest][request_software_version_no]", out asked);
            DirectoryInfo folder = new DirectoryInfo(Path.Combine(s_Folder, code));
            int version, count = 0;
            StringBuilder images = new StringBuilder();
            foreach (DirectoryInfo newer in (folder.Exists ? folder.GetDirectories() : new DirectoryInfo[0])
                .Where(v => int.TryParse(v.Name, out version) && version > Convert.ToInt32(asked ?? "0")).OrderByDescending(v => int.Parse(v.Name)))
                foreach (FileInfo image in newer.GetFiles())
                    images.AppendFormat("<update_response_images><update_image id=\"{0}\" version_no=\"{1}\" file_name=\"{2}\" path=\"{3}/{1}\" update_required=\"0\"/>" +
                        "<update_image_type code=\"{4}\"/><ftp_account host=\"{5}\" username=\"anonymous\" password=\"extranet@\"/></update_response_images>",
                        ++count, newer.Name, SecurityElement.Escape(image.Name), SecurityElement.Escape(code), device ? "GARRALIA340Image" : "SOFTWARE", s_FtpHost);
            string text = images.Length > 0 ? "Update available" : "No update available";
            return Response("<update_request id=\"" + ++s_LastRequestId + "\" response_text=\"" + text + "\"><update_response_status code=\"" +
                (images.Length > 0 ? "UPDATE" : "UPTODATE") + "\" text=\"" + text + "\" valid=\"1\"/>" + images + "</update_request>");
        }
    }
}
