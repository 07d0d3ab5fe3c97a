// Stand-in for Aras.IOM.dll, Aras Innovator's client library, which no registry serves: only the members InnovatorPartBdc calls.
// It speaks HTTP over a plain socket: Mono's WebClient can abort the process at its exit.
using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Aras.IOM{
    public static class IomFactory
    {
        public static HttpServerConnection CreateHttpServerConnection(string url, string database, string userName, string password)
        {
            return new HttpServerConnection(url, database, userName, password);
        }

        public static Innovator CreateInnovator(HttpServerConnection connection)
        {
            return new Innovator(connection);
        }
    }

    public class HttpServerConnection
    {
        private readonly string _Url;
        private readonly string _Database;
        private readonly string _UserName;
        private readonly string _Password;

        internal HttpServerConnection(string url, string database, string userName, string password)
        {
            _Url = url;
            _Database = database;
            _UserName = userName;
            _Password = password;
        }

        public Item Login()
        {
            return Post("ValidateUser", "<AML/>");
        }

        internal Item Post(string action, string aml)
        {
            var answer = new XmlDocument();
            try
            {
                var url = new Uri(_Url);
                using (var client = new TcpClient(url.Host, url.Port))
                using (var stream = client.GetStream())
                {
                    var body = Encoding.UTF8.GetBytes(aml);
                    var head = Encoding.UTF8.GetBytes($"POST {url.PathAndQuery} HTTP/1.0\r\nHost: {url.Authority}\r\nSOAPACTION: {action}\r\nDATABASE: {_Database}\r\n"
                        + $"AUTHUSER: {_UserName}\r\nAUTHPASSWORD: {_Password}\r\nContent-Length: {body.Length}\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                    var response = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                    answer.LoadXml(response.Substring(response.IndexOf("\r\n\r\n") + 4));
                }
            }
            catch (SocketException e)
            {
                answer.AppendChild(answer.CreateElement("Fault")).InnerText = e.Message;
            }

            return new Item(this, answer.DocumentElement);
        }
    }

    public class Innovator
    {
        private readonly HttpServerConnection _Connection;

        internal Innovator(HttpServerConnection connection)
        {
            _Connection = connection;
        }

        public static string ScalcMD5(string text)
        {
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
        }

        public Item newItem(string itemType, string action)
        {
            var node = new XmlDocument().CreateElement("Item");
            node.SetAttribute("type", itemType);
            node.SetAttribute("action", action);
            return new Item(_Connection, node);
        }
    }

    public class Item
    {
        private readonly HttpServerConnection _Connection;
        private readonly XmlElement _Node;

        internal Item(HttpServerConnection connection, XmlElement node)
        {
            _Connection = connection;
            _Node = node;
        }

        public Item apply()
        {
            return _Connection.Post("ApplyItem", "<AML>" + _Node.OuterXml + "</AML>");
        }

        public bool isError()
        {
            return _Node.Name == "Fault";
        }

        public int getItemCount()
        {
            return _Node.SelectNodes("Item").Count;
        }

        public Item getItemByIndex(int index)
        {
            return new Item(_Connection, (XmlElement)_Node.SelectNodes("Item")[index]);
        }

        public string getProperty(string name, string defaultValue)
        {
            return _Node[name]?.InnerText ?? defaultValue;
        }

        public string getAttribute(string name, string defaultValue)
        {
            return _Node.HasAttribute(name) ? _Node.GetAttribute(name) : defaultValue;
        }
    }
}
