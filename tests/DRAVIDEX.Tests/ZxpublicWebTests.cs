using System;
using System.Collections.Generic;
using System.Net;
using DRAVIDEX.Common;
using DRAVIDEX.Model.Nipic;
using DRAVIDEX.Stubs;
using GJ.Common;
using Xunit;

namespace DRAVIDEX.Tests
{
    /// <summary>
    /// zxpublic's web jobs against the website stand-in, reached through the standard proxy setting.
    /// </summary>
    public class ZxpublicWebTests
    {
        public ZxpublicWebTests()
        {
            StubServer.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:8088");
        }

        private static CookieContainer SignedIn(string domain)
        {
            CookieContainer cookie = new CookieContainer();
            cookie.Add(new Cookie("session", "s1", "/", domain));
            return cookie;
        }

        [Fact]
        public void GetGongxiangfenReadsSharePointsAndDownloadPage()
        {
            string downurl;
            // 12 is the share points of material 20001, and the address is the link in the table's
            // second row.
            Assert.Equal(12, zxpublic.GetGongxiangfen("http://www.nipic.com/show/20001.html", out downurl));
            Assert.Equal("/download.asp?id=20001", downurl);
            // An id not in the catalogue gets a 404 page, and the result is -1 with an empty
            // address.
            Assert.Equal(-1, zxpublic.GetGongxiangfen("http://www.nipic.com/show/99999.html", out downurl));
            Assert.Equal("", downurl);
        }

        [Fact]
        public void GetUrlFromWebReadsTelecomAndUnicomLinks()
        {
            List<DownLink> links = zxpublic.GetUrlFromWeb("/download.asp?id=20002", new HttpHelper(), SignedIn(".nipic.com"));
            // The telecom links come first, then the unicom ones, two of each.
            Assert.Equal(new[] { "dx", "dx", "wt", "wt" }, links.ConvertAll(l => l.Type));
            Assert.Equal("http://dx1.nipic.com/20002.rar", links[0].Url);
            Assert.Equal("http://wt2.nipic.com/20002.rar", links[3].Url);
        }

        [Fact]
        public void GetRarNipicFindsTheFileBelowKidFive()
        {
            Assert.Equal("http://down.nipic.com/rar/20001.rar", zxpublic.GetRAR_nipic("http://www.nipic.com/show/20001.html", SignedIn(".nipic.com")));
            // With no cookies, no request carries a Cookie header, so no redirect comes and the
            // result is empty.
            Assert.Equal("", zxpublic.GetRAR_nipic("http://www.nipic.com/show/20001.html", null));
        }

        [Fact]
        public void GetRarOoopicFollowsTheDownloadAnswer()
        {
            Assert.Equal("http://downloads.ooopic.com/rar/556.rar", zxpublic.GetRAR_ooopic("http://www.ooopic.com/pic_556.html", SignedIn(".ooopic.com")));
        }

        [Fact]
        public void Get115AddressNeedsTheRightPassword()
        {
            Assert.Equal("http://cdn.115.com/files/abc123/photo.rar", zxpublic.Get115Address("http://115.com/s/abc123#photo", "x7q2"));
            // A wrong password gives this fixed message instead of an exception.
            Assert.Equal("遇到问题,请与管理员联系", zxpublic.Get115Address("http://115.com/s/abc123#photo", "wrong"));
        }

        [Fact]
        public void Get115VipDownUrlUnescapesTheAddress()
        {
            Assert.Equal("http://cdn.115.com/files/abc123/photo.rar", zxpublic.Get115VipDownURL("http://115.com/s/abc123", "x7q2", SignedIn("115.com")));
            // Here a wrong password gives an empty string.
            Assert.Equal("", zxpublic.Get115VipDownURL("http://115.com/s/abc123", "wrong", SignedIn("115.com")));
        }

        [Fact]
        public void GetWipReadsTheClientAddress()
        {
            string iptype;
            Assert.Equal("127.0.0.1", zxpublic.GetWIP(new HttpHelper(), out iptype));
            // The connection type comes out as one of the two line types, wt or dx.
            Assert.Contains(iptype, new[] { "wt", "dx" });
        }
    }
}
