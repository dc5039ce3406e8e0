// Stand-in for the driver update server that the update notification dialog asks (it can't be had here).
// It listens on this machine (the address prefix is its first argument, http://localhost:8086/ by default; the
// program's setting Graphics\UpdateNotification\Server points the dialog at it) and answers
// GET ?devid=<PnP device ID>&revid=<revision> from its own data, updates.txt beside it: for each package the
// newest version whose device ("*" or a part of the device ID such as DEV_0001) matches, one line
// "package|version|download link". Every request is written to the console. It runs until it is killed.
namespace UpdateServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Text;

    internal static class Program
    {
        private static int Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://localhost:8086/";
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "updates.txt");
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine("UpdateServer listening on " + prefix);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string devid = context.Request.QueryString["devid"] ?? string.Empty;
                string answer = Answer(File.ReadAllLines(data), devid);
                Console.WriteLine("devid=" + devid + " -> " + answer.Replace("\n", " "));
                byte[] body = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static string Answer(string[] lines, string devid)
        {
            var newest = new Dictionary<string, string[]>();
            foreach (string line in lines)
            {
                string[] part = line.Split('|');
                if (line.StartsWith("#") || part.Length != 4) { continue; }
                if (part[0] != "*" && devid.IndexOf(part[0], StringComparison.OrdinalIgnoreCase) < 0) { continue; }
                string[] known;
                if (!newest.TryGetValue(part[1], out known) || new Version(part[2]) > new Version(known[2])) { newest[part[1]] = part; }
            }
            var answer = new StringBuilder();
            foreach (string[] part in newest.Values) { answer.Append(part[1] + "|" + part[2] + "|" + part[3] + "\n"); }
            return answer.ToString();
        }
    }
}
