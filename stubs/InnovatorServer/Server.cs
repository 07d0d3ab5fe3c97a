// Stand-in for the Aras Innovator server: answers the AML that Aras.IOM posts with the items of one database file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace InnovatorServer{
    public class Server
    {
        public const string Url = "http://localhost:81/InnovatorServer/Server/";

        private readonly XmlDocument _Database = new XmlDocument();
        private readonly HttpListener _Listener = new HttpListener();

        public Server(string file)
        {
            _Database.Load(file);
            _Listener.Prefixes.Add(Url);
        }

        public static void Main(string[] args)
        {
            new Server(args[0]).Start();
            Console.WriteLine($"Innovator server stand-in serving {args[0]} at {Url}");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            _Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _Listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _Listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                var answer = Encoding.UTF8.GetBytes(Answer(context.Request));
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        private string Answer(HttpListenerRequest request)
        {
            var userName = request.Headers["AUTHUSER"];
            var user = Items("User").FirstOrDefault(u => u["login_name"]?.InnerText == userName && u["password"]?.InnerText == request.Headers["AUTHPASSWORD"]);
            if (user == null)
                return $"<Fault>Authentication failed for {userName}</Fault>";
            if (request.Headers["SOAPACTION"] == "ValidateUser")
                return $"<Result>{user.OuterXml}</Result>";

            var aml = new XmlDocument();
            aml.Load(request.InputStream);
            var query = (XmlElement)aml.DocumentElement.SelectSingleNode("Item");
            // Only the get action is answered here, and any other action gives a Fault; the
            // Innovator server also carries out add, edit, delete and other actions.
            if (query.GetAttribute("action") != "get")
                return $"<Fault>Action {query.GetAttribute("action")} is not supported</Fault>";
            // Every item of the requested type comes back, whatever id or other criteria the query
            // carries; Innovator's get applies those criteria.
            return $"<Result>{string.Concat(Items(query.GetAttribute("type")).Select(i => i.OuterXml))}</Result>";
        }

        private IEnumerable<XmlElement> Items(string type)
        {
            return _Database.DocumentElement.ChildNodes.OfType<XmlElement>().Where(i => i.GetAttribute("type") == type);
        }
    }
}
