/*
 * Keeps a process-wide, in-memory download queue and adds entries to it. The one-argument
 * overloads reject a URL without a slash, build a desktop save path from the URL's last segment
 * and delegate to the matching overload that takes an explicit path. The TL_UToAddress overloads
 * also copy the address record's ID, material address and user ID onto the entry. Every overload
 * turns backslashes in the URL into forward slashes, and any URL already queued (compared
 * case-insensitively) returns null, so a null result means nothing was added.
 */
using System;
using System.Collections.Generic;
using DRAVIDEX.Common;
using DRAVIDEX.Model;

namespace DRAVIDEX.Common
{
    public class FileDownDao
    {
        /// <summary>
        /// Static list shared by all callers. Entries are only added here, each one created in the
        /// Wait state.
        /// </summary>
        public static IList<FileDown> FileDownList = new List<FileDown>();

        /// <summary>
        /// 增加或修改下载
        /// </summary>
        /// <param name="url">远程文件地址</param>
        public static FileDown AddDownFile(string url)
        {
            url = url.Replace("\\", "/");
            int p = url.LastIndexOf("/");
            // Without a slash there is no file-name segment to take, so nothing is queued.
            if (p == -1)
            {
                return null;
            }

            string fn = GetFileName(url);
            // GetFileName keeps the leading slash and the desktop path has no trailing separator.
            // For example, "D:\Desk" plus "/a.rar" gives "D:\Desk/a.rar", which the two-argument
            // overload converts to "D:\Desk\a.rar".
            string saveUrl = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + fn;

            return AddDownFile(url, saveUrl);
        }

        public static FileDown AddDownFile(string url, string disk)
        {
            url = url.Replace("\\", "/");
            disk = disk.Replace("/", "\\");
            // The URL is compared after normalization with a culture-sensitive, case-insensitive
            // match. A duplicate gets null, not the existing entry.
            foreach (FileDown t in FileDownList)
            {
                if (t.Url.Equals(url, StringComparison.CurrentCultureIgnoreCase))
                {
                    return null;
                }
            }
            FileDown fd = new FileDown();
            // MinValue and Zero mark times that have not been recorded yet.
            fd.BeginTime = DateTime.MinValue;
            fd.EndTime = DateTime.MinValue;
            fd.ErrorMsg = "";
            fd.FileName = GetFileName(url);
            fd.FileSize = 0;
            // A fresh GUID string identifies the entry independently of its URL.
            fd.Id = Guid.NewGuid().ToString();
            fd.SavePath = disk;
            fd.Status = FileDown.FileDownStatus.Wait;
            fd.Url = url;
            fd.UseTime = TimeSpan.Zero;

            FileDownList.Add(fd);
            return fd;
        }
        public static FileDown AddDownFile(string url, TL_UToAddress uamodel)
        {
            url = url.Replace("\\", "/");
            int p = url.LastIndexOf("/");
            if (p == -1)
            {
                return null;
            }

            string fn = GetFileName(url);
            string saveUrl = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + fn;

            return AddDownFile(url, saveUrl,uamodel);
        }

        public static FileDown AddDownFile(string url,  string disk,TL_UToAddress uamodel)
        {
            url = url.Replace("\\", "/");
            disk = disk.Replace("/", "\\");
            foreach (FileDown t in FileDownList)
            {
                if (t.Url.Equals(url, StringComparison.CurrentCultureIgnoreCase))
                {
                    return null;
                }
            }
            FileDown fd = new FileDown();
            fd.BeginTime = DateTime.MinValue;
            fd.EndTime = DateTime.MinValue;
            fd.ErrorMsg = "";
            fd.FileName = GetFileName(url);
            fd.FileSize = 0;
            fd.Id = Guid.NewGuid().ToString();
            fd.SavePath = disk;
            fd.Status = FileDown.FileDownStatus.Wait;
            fd.Url = url;
            fd.UseTime = TimeSpan.Zero;
            // UserID.Value needs the record's user ID to be set. If it is empty, this throws
            // before Add runs, so the list stays unchanged.
            fd.UAddressID = uamodel.Auto_ID;
            fd.Nipic_Address = uamodel.SucaiAddress;
            fd.UserID = uamodel.UserID.Value;
            FileDownList.Add(fd);
            return fd;
        }
        /// <summary>
        /// 获取远程文件名称
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        protected static string GetFileName(string url)
        {
            // Returns the text from the last slash onward, with any query removed. For example,
            // ".../p/a.rar?x=1" gives "/a.rar". The two-argument overloads call this without
            // checking for a slash, so their URL must contain one.
            string fileName = "";
            int i = url.LastIndexOf("/");
            fileName = url.Substring(i);
            int p = fileName.IndexOf("?");
            if (p >= 0)
            {
                fileName = fileName.Substring(0,p);
            }
            return fileName;
        }

    }
}
