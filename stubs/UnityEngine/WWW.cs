// Stand-in for Unity's WWW, WWWForm and AssetBundle. A request is done when made: file:// URLs
// are read from disk, http:// URLs go to this machine only. The FISHING_HOSTS setting points the
// hosts (or host:port) that the code names at a local address, as "host=127.0.0.1:8080;..."; a
// "*" entry covers every other host. Default: "*=127.0.0.1:8080".
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW
    {
        static HttpClient s_Client;
        static Dictionary<string, string> s_Hosts;

        public string url { get; private set; }
        public byte[] bytes { get; private set; }
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public float progress { get { return 1f; } }

        public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }

        AssetBundle m_Bundle;
        public AssetBundle assetBundle
        {
            get
            {
                if (m_Bundle == null && error == null && bytes != null) m_Bundle = new AssetBundle(text);
                return m_Bundle;
            }
        }

        public WWW(string url) : this(url, null, (IDictionary)null) { }

        public WWW(string url, WWWForm form) : this(url, form.data, (IDictionary)form.headers) { }

        public WWW(string url, byte[] postData, Hashtable headers) : this(url, postData, (IDictionary)headers) { }

        WWW(string url, byte[] postData, IDictionary headers)
        {
            this.url = url;
            try
            {
                if (url.StartsWith("http://") || url.StartsWith("https://")) Request(url, postData, headers);
                else ReadFile(url);
            }
            catch (Exception e) { error = e.Message; bytes = null; }
        }

        void ReadFile(string url)
        {
            string path = url;
            if (path.StartsWith("file:")) path = "/" + path.Substring(5).TrimStart('/');
            if (!File.Exists(path)) { error = "Couldn't open file " + path; return; }
            bytes = File.ReadAllBytes(path);
        }

        /// <summary>The local address the hosts setting gives for a URL's host, or null.</summary>
        public static string MapHost(Uri uri)
        {
            if (s_Hosts == null)
            {
                s_Hosts = new Dictionary<string, string>();
                string setting = Environment.GetEnvironmentVariable("FISHING_HOSTS");
                if (string.IsNullOrEmpty(setting)) setting = "*=127.0.0.1:8080";
                foreach (string entry in setting.Split(';', ','))
                {
                    int i = entry.IndexOf('=');
                    if (i > 0) s_Hosts[entry.Substring(0, i).Trim()] = entry.Substring(i + 1).Trim();
                }
            }
            string to;
            if (s_Hosts.TryGetValue(uri.Host + ":" + uri.Port, out to) || s_Hosts.TryGetValue(uri.Host, out to) || s_Hosts.TryGetValue("*", out to)) return to;
            return null;
        }

        /// <summary>Sets the hosts setting in code (the tests point it at their own server).</summary>
        public static void SetHosts(string setting)
        {
            Environment.SetEnvironmentVariable("FISHING_HOSTS", setting);
            s_Hosts = null;
        }

        void Request(string url, byte[] postData, IDictionary headers)
        {
            var uri = new Uri(url);
            string local = MapHost(uri);
            if (local == null || !(local.StartsWith("127.") || local.StartsWith("localhost"))) { error = "Could not resolve host: " + uri.Host; return; }
            var target = new Uri("http://" + local + uri.PathAndQuery);
            if (s_Client == null) s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
            var msg = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, target);
            msg.Headers.Host = uri.IsDefaultPort ? uri.Host : uri.Host + ":" + uri.Port;
            if (postData != null)
            {
                msg.Content = new ByteArrayContent(postData);
                if (headers != null)
                    foreach (DictionaryEntry h in headers)
                        if (string.Equals((string)h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                            msg.Content.Headers.TryAddWithoutValidation("Content-Type", h.Value.ToString());
            }
            if (headers != null)
                foreach (DictionaryEntry h in headers)
                    if (!string.Equals((string)h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                        msg.Headers.TryAddWithoutValidation((string)h.Key, h.Value.ToString());
            HttpResponseMessage resp = s_Client.Send(msg);
            bytes = resp.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
            if (!resp.IsSuccessStatusCode) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
        }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
    }

    public class WWWForm
    {
        readonly MemoryStream m_Body = new MemoryStream();
        const string Boundary = "----UnityWWWFormBoundary";
        public Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", "multipart/form-data; boundary=" + Boundary } }; } }

        public byte[] data
        {
            get
            {
                var end = Encoding.UTF8.GetBytes("--" + Boundary + "--\r\n");
                var all = new MemoryStream();
                m_Body.WriteTo(all);
                all.Write(end, 0, end.Length);
                return all.ToArray();
            }
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null)
        {
            Write("--" + Boundary + "\r\nContent-Disposition: form-data; name=\"" + fieldName + "\"; filename=\"" + (fileName ?? fieldName + ".dat")
                  + "\"\r\nContent-Type: " + (mimeType ?? "application/octet-stream") + "\r\n\r\n");
            m_Body.Write(contents, 0, contents.Length);
            Write("\r\n");
        }

        void Write(string s) { byte[] b = Encoding.UTF8.GetBytes(s); m_Body.Write(b, 0, b.Length); }
    }

    /// <summary>A bundle file is text: its main asset is that text (or, when the text is a view,
    /// the view's template, as a model bundle holds a prefab), and each of its lines names an asset
    /// it holds (a blank placeholder of the asked type).</summary>
    public class AssetBundle : Object
    {
        readonly HashSet<string> m_Names = new HashSet<string>();

        public Object mainAsset { get; private set; }

        internal AssetBundle(string text)
        {
            mainAsset = text.TrimStart().StartsWith("{") && text.Contains("\"components\"") ? (Object)Resources.ParseView(text, "bundle") : new TextAsset(text);
            foreach (string line in text.Split('\n')) if (line.Trim().Length > 0) m_Names.Add(line.Trim());
        }

        public Object Load(string name, Type type)
        {
            if (!m_Names.Contains(name)) return null;
            var o = type == typeof(GameObject) ? new GameObject(name, true)
                : (Object)Activator.CreateInstance(type == typeof(Object) ? typeof(TextAsset) : type, true);
            o.name = name;
            return o;
        }

        public void Unload(bool unloadAllLoadedObjects) { }
    }
}
