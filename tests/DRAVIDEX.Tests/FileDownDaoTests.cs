/*
 * Checks FileDownDao.AddDownFile, which adds entries to the static FileDownList. The tests cover
 * the fields of a new entry, the null given for a repeated or slash-less address, and the fields
 * copied from a TL_UToAddress row.
 */
using System;
using DRAVIDEX.Common;
using DRAVIDEX.Model;
using Xunit;

namespace DRAVIDEX.Tests
{
    public class FileDownDaoTests
    {
        [Fact]
        public void AddDownFileQueuesANewUrlOnce()
        {
            // A fresh Guid keeps the address unique, because the list lasts for the whole test run
            // and a repeat would give null.
            string url = "http://down.example/" + Guid.NewGuid().ToString("N") + "/pic.rar?key=1";
            FileDown fd = FileDownDao.AddDownFile(url);
            Assert.Equal(FileDown.FileDownStatus.Wait, fd.Status);
            // The name starts at the last slash and drops the query: .../pic.rar?key=1 gives
            // /pic.rar.
            Assert.Equal("/pic.rar", fd.FileName);
            Assert.Equal(url, fd.Url);
            Assert.Contains(fd, FileDownDao.FileDownList);
            // The upper-case copy counts as a repeat, so the duplicate check ignores case.
            Assert.Null(FileDownDao.AddDownFile(url.ToUpperInvariant()));
            Assert.Null(FileDownDao.AddDownFile("no-slash.rar"));
        }

        [Fact]
        public void AddDownFileCarriesTheAddressRowOver()
        {
            string url = "http://down.example/" + Guid.NewGuid().ToString("N") + "/b.rar";
            TL_UToAddress ua = new TL_UToAddress { Auto_ID = 41, SucaiAddress = "http://www.nipic.com/show/1.html", UserID = 7 };
            FileDown fd = FileDownDao.AddDownFile(url, ua);
            // Auto_ID becomes UAddressID and SucaiAddress becomes Nipic_Address.
            Assert.Equal(41, fd.UAddressID);
            Assert.Equal("http://www.nipic.com/show/1.html", fd.Nipic_Address);
            Assert.Equal(7, fd.UserID);
            Assert.Equal("/b.rar", fd.FileName);
        }
    }
}
