/*
 * Scrapes material pages and 115.com share pages with HtmlAgilityPack and the GJ.Common HttpHelper
 * to turn a material address into a direct download link. For nipic, GetRAR_nipic reads the share
 * points and the member download-page link through GetGongxiangfen. It then builds request URLs
 * with GetDownUrl, with kid counting down from 5, until HttpHelper returns a non-empty link.
 * GetUrlFromWeb splits a download page's links into "dx" and "wt" types, the same codes GetWIP
 * reports for the current public IP. ooopic links are built from the id in the page name, and 115
 * links are cut out of script text and a reply body at fixed character offsets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DRAVIDEX.Model;
using DRAVIDEX.Common;
using GJ.Common;
using HtmlAgilityPack;
using System.Net;
using DRAVIDEX.Model.Nipic;

namespace DRAVIDEX.Common
{
    public class zxpublic
    {

        /// <summary>
        /// 得到昵图素材的共享分
        /// </summary>
        /// <param name="url">昵图素材的地址</param>
        /// <returns>共享分和下载链接(error)</returns>
        public static int GetGongxiangfen(string url, out string downurl)
        {
            // Returns the share points (a positive number) with the member download-page link in
            // downurl. It returns 0 with "" when the page lacks the share-point text or its value
            // is empty, and -1 with "" on any exception, including a missing table (SelectNodes
            // returns null) or a non-numeric value.
            string gongxiangfen = "";
            try
            {
                HtmlWeb web = new HtmlWeb();
                web.AutoDetectEncoding = false;
                // Decodes with the machine's default ANSI code page instead of detecting the
                // page's encoding.
                web.OverrideEncoding = Encoding.Default;
                HtmlDocument doc = web.Load(url);
                HtmlNodeCollection htmlNodesUA = doc.DocumentNode.SelectNodes("//table[@class='Tahoma huiz']");
                // The fixed ChildNodes indices count text nodes as well as elements, so any change
                // in the page layout ends in the catch and -1.
                HtmlNode htmlnodegongxiangfen = htmlNodesUA[0].ChildNodes[1].ChildNodes[11];
                string xiazaiurl = htmlNodesUA[0].ChildNodes[3].ChildNodes[11].ChildNodes[0].Attributes["href"].Value;//获取该素材的开通会员后的下载页面
                if (htmlnodegongxiangfen.InnerHtml.Contains("共享分") && xiazaiurl != "")
                {
                    gongxiangfen = htmlnodegongxiangfen.ChildNodes[0].ChildNodes[0].InnerHtml;
                    if (gongxiangfen != "")
                    {
                        downurl = xiazaiurl;
                        return int.Parse(gongxiangfen);
                    }
                }
                downurl = "";
                return 0;
            }
            catch (Exception)
            {
                downurl = "";
                return-1;
            }
        }

        /// <summary>
        /// 根据昵图素材的下载页面的地址和kid=0-5得到rar下载url
        /// </summary>
        /// <param name="url"></param>
        /// <param name="kid">应用类型</param>
        /// <returns></returns>
        public static string GetDownUrl(string url,int kid)
        {
            string downurl = "";
            // Everything after "id=" is kept, including any later parameters. For example, id=123
            // with kid 5 gives a request ending in "?id=123&kid=5".
            if (url.IndexOf("id") > -1)
            {
                int index = url.IndexOf("id=");
                
                string id= url.Substring(index + 3);
                downurl = "http://www.nipic.com/act/down_go1.asp?id=" + id + "&kid=" + kid;
            }
            return downurl;
        }

        /// <summary>
        /// 从出现的页面中得到所有的下载地址
        /// </summary>
        /// <param name="url">下载页面的相对地址</param>
        /// <returns>下载链接的集合</returns>
        public static List<DownLink> GetUrlFromWeb(string url,HttpHelper httpHelper,CookieContainer cookie)
        {
            // url is relative to the site root, so the root is prefixed here.
            HtmlDocument htmlDocument = httpHelper.GetHtmlDocument2("http://www.nipic.com"+url, cookie);
            //电信的链接
            HtmlNodeCollection htmlNodes = htmlDocument.DocumentNode.SelectNodes("//div[@id='loadlayer1']//div[@class='telecom loadlinks']//a");
            //联通的链接
            HtmlNodeCollection htmlNodes2 = htmlDocument.DocumentNode.SelectNodes("//div[@id='loadlayer1']//div[@class='unioncom loadlinks']//a");
            List<DownLink> downlink = new List<DownLink>();
            // SelectNodes returns null when nothing matches, so each group is checked before use.
            // Telecom links are tagged "dx" and unicom links "wt", and a link without an href
            // throws.
            if (htmlNodes != null)
            {
                foreach (HtmlNode node in htmlNodes)
                {
                    DownLink dl = new DownLink();
                    dl.Url = node.Attributes["href"].Value;
                    dl.Type = "dx";
                    downlink.Add(dl);
                }
            }
            if (htmlNodes2 != null)
            {
                foreach (HtmlNode node in htmlNodes2)
                {
                    DownLink dl = new DownLink();
                    dl.Url = node.Attributes["href"].Value;
                    dl.Type = "wt";
                    downlink.Add(dl);
                }
            }
            return downlink;
        }

        public static string GetDownUrlOoopic(string url)
        {
            string downurl = "";
            if (url.IndexOf("pic_") > -1)
            {
                // For example, "pic_123.html" gives id "123". ".html" must come after "pic_", or
                // Substring throws.
                int index1 = url.IndexOf("pic_")+4;
                int index2 = url.IndexOf(".html");
                string id = url.Substring(index1, index2 - index1);
                downurl = "http://downloads.ooopic.com/free_download.php?action=down&id=" + id + "&banquan=0";
            }
            return downurl;
        }
        /// <summary>
        /// 得到昵图的下载rar链接
        /// 这个方法必须有账户登陆后的cookie
        /// </summary>
        /// <param name="sucaiaddress"></param>
        /// <returns></returns>
        public static string GetRAR_nipic(string sucaiaddress,CookieContainer cookie)
        {
            HttpHelper httpHelper = new HttpHelper();
            // Without a cookie nothing is requested and "" is returned.
            if (cookie != null)
            {
                string downurl2 = "";
                int gx = GetGongxiangfen(sucaiaddress, out downurl2);
                // Only a positive share-point count continues; 0 or -1 gives "".
                if (gx > 0)
                {
                    // Starts at kid 5 and keeps requesting with lower kid values until a non-empty
                    // link comes back or kid drops below zero. It returns the last result.
                    int kid = 5;
                    string durl = GetDownUrl(downurl2, kid);
                    string rarurl = httpHelper.GetDownUrl(durl, cookie);
                    while (rarurl == "" && kid >= 0)
                    {
                        kid--;
                        durl = GetDownUrl(downurl2, kid);
                        rarurl = httpHelper.GetDownUrl(durl, cookie);
                    }
                    return rarurl;
                }
            }
            return "";
        }


        public static string GetRAR_ooopic(string sucaiaddress, CookieContainer cookie)
        {
            HttpHelper httpHelper = new HttpHelper();
            // Makes a single request with no fallback, and returns "" when there is no cookie or
            // no link.
            if(cookie!=null)
            {
                string downurl = GetDownUrlOoopic(sucaiaddress);
                string rarurl = httpHelper.GetDownUrl(downurl, cookie);
                if (rarurl != "")
                {
                    return rarurl;
                }
            }
            return "";
        }

        public static string Get115VipDownURL(string url,string pass,CookieContainer cookie_115vip)
        {
            HttpHelper httpHelper = new HttpHelper();
            string address = "";
            // The share password goes with the request as "pass=" plus pass.
            HtmlDocument htmldoc = httpHelper.GetHtmlDocument2(url, "pass="+pass, true, cookie_115vip);
            HtmlNodeCollection htmlNodes = htmldoc.DocumentNode.SelectNodes("//div[@class='file-box']//div[@class='download-box']");
            if (htmlNodes == null)
                return "";
            foreach (HtmlNode node in htmlNodes)
            {
                // Only the first download box is used because of the break. The address starts 6
                // characters after "url" and ends 3 characters before "type".
                string script = GJ.Common.StringHelper.InputTexts(node.ChildNodes[1].ChildNodes[7].InnerHtml);
                int index = script.IndexOf("url")+6;
                int index2 = script.IndexOf("type")-3;
                address = script.Substring(index,index2-index);
                break;
            }
            if (address != "")
            {
                // The reply body's link starts 7 characters after "data" and stops 2 characters
                // before the end, and escaped "\/" sequences become "/".
                string address2 = "http://115.com"+address;
                string downaddress = httpHelper.GetHtml2(address2, "", false, cookie_115vip);
                int index3 = downaddress.IndexOf("data") + 7;
                int index4 = downaddress.Length - 2;
                string escapedAddress=downaddress.Substring(index3,index4-index3);
                return escapedAddress.Replace("\\/","/");
                
            }

            return "";
        }

        public static string Get115Address(string sc115,string scpass)
        {
            try
            {
                string result = "";
                // The share address is cut at "#". Without a "#", Substring throws and the catch
                // returns the error message, so failure here yields that message instead of "".
                int index_x = sc115.IndexOf("#");
                string sc1_htmladd = sc115.Substring(0,index_x);
                HttpHelper hHelper = new HttpHelper();
                HtmlDocument hDocument = hHelper.GetHtmlDocument(sc1_htmladd, "pass="+scpass, true, null);
                HtmlNodeCollection htmlnodes = hDocument.DocumentNode.SelectNodes("//div[@class='container']//div[@class='col-main']//div[@class='download-box']//ul");
                if (htmlnodes == null)
                {

                    return "遇到问题,请与管理员联系";
                }
                foreach (HtmlNode htmlnode in htmlnodes)
                {
                    // Every matching list is processed, and result keeps only the last one's link
                    // with all backslashes removed.
                    string script = htmlnode.ChildNodes[7].InnerHtml;
                    int index1 = script.IndexOf("url:") + 6;
                    int index2 = script.IndexOf("type:");
                    string javascriptadd = script.Substring(index1, index2 - index1);
                    string address = GJ.Common.StringHelper.InputTexts(javascriptadd);
                    // Drops the last 3 characters left after the script text is cut.
                    string address1 = address.Substring(0, address.Length - 3);
                    string address2 = sc1_htmladd +address1;
                    string downaddress = hHelper.GetHtml(address2);
                    int index5 = downaddress.IndexOf("data") + 7;
                    string downaddress2 = downaddress.Substring(index5, downaddress.Length - index5 - 2);
                    result = downaddress2.Replace("\\", "");

                }
                return result;
            }
            catch (Exception)
            {
                return "遇到问题,请与管理员联系";
            }
        }

        /// <summary>
        /// IndexOf &gt; 0 means a match at the very start of the string is not recognized; nipic is
        /// checked before ooopic.
        /// </summary>
        public static string ISPicType(string address)
        {
            if (address.IndexOf("nipic.com") > 0)
            { return "nipic"; }
            else if (address.IndexOf("ooopic.com") > 0)
            { return "ooopic"; }
            return "";
        }

        /// <summary>
        /// The third strong element decides the line type: unicom gives "wt", telecom gives "dx",
        /// and anything else gets a random pick of the two. With fewer than 3 nodes both ip and
        /// iptype are "". On any exception it returns a fixed private address and "wt".
        /// </summary>
        public static string GetWIP(HttpHelper httpHelper,out string iptype)
        {
            try
            {
                string ip = "";
                string iptype2 = "";
                HtmlDocument htmlDocument = httpHelper.GetHtmlDocument2("http://ip.chinaz.com/", null);
                HtmlNodeCollection htmlNodes = htmlDocument.DocumentNode.SelectNodes("//div[@id='b_1']//span[@class='info3']//strong");
                if (htmlNodes != null && htmlNodes.Count >= 3)
                {
                    ip = htmlNodes[0].InnerText;
                    string ipinfo = htmlNodes[2].InnerText;
                    if (ipinfo.IndexOf("联通") >= 0)
                    {
                        iptype2 = "wt";
                    }
                    else if (ipinfo.IndexOf("电信") >= 0)
                    {
                        iptype2 = "dx";
                    }
                    else
                    {
                        string[] iparr = { "wt", "dx" };
                        // A new Random is created on each call.
                        Random ranip = new Random();
                        int i = ranip.Next(0, iparr.Length);
                        iptype2 = iparr[i];
                    }
                    
                }
                iptype = iptype2;
                return ip;
            }
            catch (Exception)
            {
                iptype = "wt";
                return "192.168.1.1";
            }
        }
    }
}
