/*
 * Checks zxpublic's address helpers that need no network: the nipic download address built from a
 * download.asp path and a kid, the ooopic address built from a picture page, and the site type
 * read from a material address.
 */
using DRAVIDEX.Common;
using Xunit;

namespace DRAVIDEX.Tests
{
    public class ZxpublicTests
    {
        [Fact]
        public void DownloadAddressesAndPicTypeComeFromTheMaterialAddress()
        {
            Assert.Equal("http://www.nipic.com/act/down_go1.asp?id=123&kid=4", zxpublic.GetDownUrl("/download.asp?id=123", 4));
            Assert.Equal("", zxpublic.GetDownUrl("/nothing", 4));
            Assert.Equal("http://downloads.ooopic.com/free_download.php?action=down&id=556&banquan=0", zxpublic.GetDownUrlOoopic("http://www.ooopic.com/pic_556.html"));
            Assert.Equal("nipic", zxpublic.ISPicType("http://www.nipic.com/show/1.html"));
            Assert.Equal("ooopic", zxpublic.ISPicType("http://www.ooopic.com/pic_556.html"));
            Assert.Equal("", zxpublic.ISPicType("http://www.example.com/a.html"));
        }
    }
}
