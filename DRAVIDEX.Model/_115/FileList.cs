/*
 * Holds one list entry as seventeen string properties in a serializable object, each backed by a
 * field that starts as an empty string rather than null. Because of those initializers, a reader
 * can call string methods on any property of a freshly constructed object without a null check. A
 * setter can still store null, though. Every value is kept as text, so any conversion to numbers
 * or dates is left to the caller.
 */
using System;

namespace DRAVIDEX.Model._115
{
    [Serializable]
    public class FileList
    {
        /// <summary>
        /// Objects rebuilt by BinaryFormatter skip this initializer and take whatever value was
        /// serialized, which may be null.
        /// </summary>
        private string fid = "";

        public string Fid
        {
            get { return fid; }
            set { fid = value; }
        }

        private string aid = "";

        public string Aid
        {
            get { return aid; }
            set { aid = value; }
        }

        private string cid = "";

        public string Cid
        {
            get { return cid; }
            set { cid = value; }
        }

        private string n = "";

        public string N
        {
            get { return n; }
            set { n = value; }
        }

        private string s = "";

        public string S
        {
            get { return s; }
            set { s = value; }
        }

        private string sta = "";

        public string Sta
        {
            get { return sta; }
            set { sta = value; }
        }

        private string pt = "";

        public string Pt
        {
            get { return pt; }
            set { pt = value; }
        }

        private string pc = "";

        public string Pc
        {
            get { return pc; }
            set { pc = value; }
        }

        private string p = "";

        public string P
        {
            get { return p; }
            set { p = value; }
        }

        private string m = "";

        public string M
        {
            get { return m; }
            set { m = value; }
        }

        private string t = "";

        public string T
        {
            get { return t; }
            set { t = value; }
        }

        private string d = "";

        public string D
        {
            get { return d; }
            set { d = value; }
        }

        private string c = "";

        public string C
        {
            get { return c; }
            set { c = value; }
        }

        private string sh = "";

        public string Sh
        {
            get { return sh; }
            set { sh = value; }
        }

        private string e = "";

        public string E
        {
            get { return e; }
            set { e = value; }
        }

        private string ico = "";

        public string Ico
        {
            get { return ico; }
            set { ico = value; }
        }

        private string q = "";

        public string Q
        {
            get { return q; }
            set { q = value; }
        }
    }
}
