// Stand-in for the websites that zxpublic reads (www.nipic.com, downloads.ooopic.com, 115.com, ip.chinaz.com),
// reached as an HTTP proxy on 127.0.0.1:8088. Pages are rendered from the catalogue below and the request, in the
// shape that zxpublic's XPath and child indexes read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace DRAVIDEX.Stubs
{
    public static partial class StubServer
    {
        // nipic materials: id, share points, the kid of its rar file, the rar address
        private static readonly string[][] Materials =
        {
            new[] { "20001", "12", "3", "http://down.nipic.com/rar/20001.rar" },
            new[] { "20002", "30", "1", "http://down.nipic.com/rar/20002.rar" },
        };
        // ooopic pictures: id, the rar address
        private static readonly string[][] Pictures = { new[] { "556", "http://downloads.ooopic.com/rar/556.rar" } };
        // 115 shares: code, password, the file's address
        private static readonly string[][] Shares = { new[] { "abc123", "x7q2", "http://cdn.115.com/files/abc123/photo.rar" } };

        private static void ServeWebSite(TcpClient connection)
        {
            using (connection)
            {
                NetworkStream stream = connection.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string requestLine = reader.ReadLine();
                if (requestLine == null) return;
                Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                string line;
                while ((line = reader.ReadLine()) != "")
                {
                    int colon = line.IndexOf(':');
                    headers[line.Substring(0, colon)] = line.Substring(colon + 1).Trim();
                }
                if (headers.ContainsKey("Expect"))
                {
                    Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                }
                char[] form = new char[headers.ContainsKey("Content-Length") ? int.Parse(headers["Content-Length"]) : 0];
                reader.ReadBlock(form, 0, form.Length);
                Uri url = new Uri(new Uri("http://" + headers["Host"]), requestLine.Split(' ')[1]);
                string location;
                string page = Page(url, new string(form), headers.ContainsKey("Cookie"),
                    ((IPEndPoint)connection.Client.RemoteEndPoint).Address.ToString(), out location);
                byte[] body = Encoding.UTF8.GetBytes(page ?? "<html><body>404</body></html>");
                string status = location != null ? "302 Found" : page != null ? "200 OK" : "404 Not Found";
                // This stub serves one request per connection and always closes it, unlike a real
                // HTTP/1.1 server, which keeps connections open by default. It also reads a body
                // only by Content-Length, never chunked.
                Write(stream, "HTTP/1.1 " + status + "\r\nContent-Type: text/html; charset=utf-8\r\nContent-Length: " + body.Length
                    + (location != null ? "\r\nLocation: " + location : "") + "\r\nConnection: close\r\n\r\n");
                stream.Write(body, 0, body.Length);
            }
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string Field(string query, string name)
        {
            Match match = Regex.Match(query, "(^|[?&])" + name + "=([^&]*)");
            return match.Success ? Uri.UnescapeDataString(match.Groups[2].Value) : null;
        }

        private static string[] Find(string[][] catalogue, string key)
        {
            return catalogue.FirstOrDefault(e => e[0] == key);
        }

        /// <summary>
        /// The page for the request, or null when the site has none; location is set for a redirect.
        /// </summary>
        private static string Page(Uri url, string form, bool cookie, string client, out string location)
        {
            location = null;
            string path = url.AbsolutePath, query = url.Query, id = Field(query, "id");
            string[] entry;
            switch (url.Host)
            {
                case "www.nipic.com":
                    Match show = Regex.Match(path, @"^/show/(\d+)\.html$");
                    if (show.Success && (entry = Find(Materials, show.Groups[1].Value)) != null)
                    {
                        string cells = "<td>" + entry[0] + "</td><td>1</td><td>2</td><td>3</td><td>4</td>";
                        return "<html><body>\n<table class=\"Tahoma huiz\">\n" + Row(cells + "<td><span>" + entry[1] + "</span>共享分</td>")
                            + "\n" + Row(cells + "<td><a href=\"/download.asp?id=" + entry[0] + "\">下载</a></td>") + "\n</table>\n</body></html>";
                    }
                    if (path == "/download.asp" && (entry = Find(Materials, id)) != null)
                    {
                        return "<html><body><div id=\"loadlayer1\"><div class=\"telecom loadlinks\">" + Links(entry[0], "dx")
                            + "</div><div class=\"unioncom loadlinks\">" + Links(entry[0], "wt") + "</div></div></body></html>";
                    }
                    if (path == "/act/down_go1.asp")
                    {
                        if (cookie && (entry = Find(Materials, id)) != null && Field(query, "kid") == entry[2])
                            location = entry[3];
                        return "<html><body>请选择其他下载方式</body></html>";
                    }
                    return null;
                case "downloads.ooopic.com":
                    if (path != "/free_download.php" || Field(query, "action") != "down") return null;
                    if (cookie && (entry = Find(Pictures, id)) != null)
                        location = entry[1];
                    return "<html><body>请先登录</body></html>";
                case "115.com":
                    if (path.EndsWith("/dl") && (entry = Find(Shares, Field(query, "code"))) != null)
                        return "{\"state\":true,\"data\":\"" + entry[2].Replace("/", "\\/") + "\"}";
                    if (!path.StartsWith("/s/") || (entry = Find(Shares, path.Substring(3))) == null) return null;
                    if (Field(form, "pass") != entry[1])
                        return "<html><body><div class=\"container\"><div class=\"col-main\">提取码错误</div></div></body></html>";
                    return "<html><body><div class=\"container\"><div class=\"col-main\"><div class=\"file-box\"><div class=\"download-box\">\n<ul>\n"
                        + "<li>photo.rar</li>\n<li>2MB</li>\n<li>2026-01-01</li>\n<script>\n    url: '/dl?code=" + entry[0]
                        + "',\n    type: 'down'\n</script>\n</ul>\n</div></div></div></div></body></html>";
                case "ip.chinaz.com":
                    if (path != "/") return null;
                    return "<html><body><div id=\"b_1\"><span class=\"info3\"><strong>" + client
                        + "</strong><strong>本机</strong><strong>环回地址</strong></span></div></body></html>";
            }
            return null;
        }

        /// <summary>
        /// A table row whose cells each stand after a white-space text node.
        /// </summary>
        private static string Row(string cells)
        {
            return "<tr>" + cells.Replace("<td>", "\n<td>") + "\n</tr>";
        }

        private static string Links(string id, string line)
        {
            return "<a href=\"http://" + line + "1.nipic.com/" + id + ".rar\">1</a><a href=\"http://" + line + "2.nipic.com/" + id + ".rar\">2</a>";
        }
    }
}
