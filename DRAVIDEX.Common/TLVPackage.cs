/*
 * Converts between a flat byte stream and a list of tag-length-value entries. Construct walks the
 * buffer as a state machine that reads a tag, then a length, then a value, and appends one
 * TLVEntity per triple. For a tag with bit 0x20 set, it also decodes the first nested entry of the
 * value into Sub_TLVEntity by recursing. Parse writes entries back into a 4096-byte scratch buffer
 * and trims it; where a Sub_TLVEntity exists, it re-encodes that sub-entry in place of Value.
 * Lengths of 128 or more take a 0x80|count prefix byte followed by count bytes, least significant
 * first.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DRAVIDEX.Model;
using System;
using HtmlAgilityPack;
using Ionic.Zlib;
using System.Web;
using DRAVIDEX.Model.Nipic;
using GJ.Common;
using DRAVIDEX.Model.Common;
namespace DRAVIDEX.Common
{
    public class TLVPackage
    {

        /// <summary>
        /// 解析数据流
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static List<TLVEntity> Construct(byte[] buffer)
        {
            List<TLVEntity> resultList = new List<TLVEntity>();
            //指向当前位置的指针
            int pos = 0;
            //获取字节长度
            int len = 0;
            // These values only label states. The loop cycles through construct, fetchLen,
            // fetchValue and back to construct.
            const int   constconstruct = 84;
            const int constparse = 85;
            const int constfetchLen = 76;
            const int constfetchValue = 86;
            int action = constconstruct;
            TLVEntity entity = null;
            while (pos < buffer.Length)
            {
                switch (action)
                {
                    case constconstruct:
                        entity = new TLVEntity();
                        len = 0;
                        // Bit 0x20 clear: a plain entry with no nested sub-entry.
                        if ((buffer[pos] & 0x20) != 0x20)
                        {
                            entity.Sub_TLVEntity = null;
                            // Low five bits all set: the tag continues over the following bytes
                            // while each has 0x80 set. For example, with 1F 81 02, ppos stops on
                            // 02, so tagLen is 2-0+1=3.
                            if ((buffer[pos] & 0x1f) == 0x1f)
                            {
                                int ppos = pos;
                                while ((buffer[++ppos] & 0x80) == 0x80) ;
                                int tagLen = ppos - pos + 1;
                                entity.Tag = new byte[tagLen];
                                Array.Copy(buffer, pos, entity.Tag, 0, tagLen);
                                entity.TagSize = tagLen;
                                pos += tagLen;
                            }
                            else
                            {
                                entity.Tag = new byte[1];
                                Array.Copy(buffer, pos, entity.Tag, 0, 1);
                                entity.TagSize = 1;
                                pos++;
                            }
                        }
                        else
                        {
                            // Nested entry: the tag is read in the same way, then the length is
                            // peeked without advancing pos. The fetchLen state therefore reads the
                            // same length again, and fetchValue still stores the raw value bytes
                            // in Value.
                            if ((buffer[pos] & 0x1f) == 0x1f)
                            {
                                int ppos = pos;
                                while ((buffer[++ppos] & 0x80) == 0x80) ;
                                int tagLen = ppos - pos + 1;
                                entity.Tag = new byte[tagLen];
                                Array.Copy(buffer, pos, entity.Tag, 0, tagLen);
                                entity.TagSize = tagLen;
                                pos += tagLen;
                            }
                            else
                            {
                                entity.Tag = new byte[1];
                                Array.Copy(buffer, pos, entity.Tag, 0, 1);
                                entity.TagSize = 1;
                                pos++;
                            }
                            int length = 0;
                            byte[] valuedata;
                            if ((buffer[pos] & 0x80) == 0x80)
                            {
                                // Low seven bits give the number of length bytes, combined least
                                // significant first. For example, 82 10 01 gives 0x10 + (0x01<<8)
                                // = 272.
                                int lenlen = buffer[pos] & 0x7F;
                                for (int i = 0; i < lenlen; i++)
                                    length += (buffer[pos + 1 + i] << (i * 8));
                                valuedata = new byte[length];
                                Array.Copy(buffer, pos + 1 + lenlen, valuedata, 0, length);
                            }
                            else
                            {
                                length = buffer[pos];
                                valuedata = new byte[length];
                                Array.Copy(buffer, pos + 1, valuedata, 0, length);
                            }
                            // Only the first nested entry is kept. An empty value yields an empty
                            // list, so [0] throws.
                            entity.Sub_TLVEntity = Construct(valuedata)[0];
                        }
                        action = constfetchLen;
                        break;
                    case constfetchLen:
                        // A byte below 0x80 is the length itself, and it is kept as a one-byte
                        // Length.
                        if ((buffer[pos] & 0x80) != 0x80)
                        {
                            entity.Length = new byte[1];
                            Array.Copy(buffer, pos, entity.Length, 0, 1);
                            entity.LengthSize = 1;
                            len = entity.Length[0];
                            pos++;
                        }
                        else
                        {
                            // Length stores only the count bytes and not the prefix byte, so
                            // LengthSize excludes the prefix. Parse adds a prefix back when the
                            // length exceeds 127.
                            int lenlen = buffer[pos] & 0x7F;
                            pos++;
                            for (int i = 0; i < lenlen; i++)
                                len += (buffer[pos + i] << (i * 8));
                            entity.Length = new byte[lenlen];
                            Array.Copy(buffer, pos, entity.Length, 0, lenlen);
                            entity.LengthSize = lenlen;
                            pos += lenlen;
                        }
                        action = constfetchValue;
                        break;
                    case constfetchValue:
                        // If the buffer ends after a tag or a length, the while loop exits before
                        // this state and the partial entry is not added. A value running past the
                        // end makes Array.Copy throw.
                        entity.Value = new byte[len];
                        Array.Copy(buffer, pos, entity.Value, 0, len);
                        pos += len;
                        resultList.Add(entity);
                        action = constconstruct;
                        break;
                    case constparse:
                    default:
                        return new List<TLVEntity>();
                }
            }
            return resultList;
        }

        /// <summary>
        /// 将list打包成字节
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static byte[] Parse(List<TLVEntity> list)
        {

            // All output must fit in 4096 bytes; otherwise Array.Copy throws ArgumentException.
            byte[] tempbuffer = new byte[4096];
            int pos = 0;
            int i = 0;
            while (i < list.Count)
            {
                int len = 0;
                TLVEntity entity = list[i];
                Array.Copy(entity.Tag, 0, tempbuffer, pos, entity.TagSize);
                pos += entity.TagSize;
                // The length is rebuilt from the stored Length bytes, least significant first, as
                // Construct read them.
                for (int j = 0; j < entity.LengthSize; j++)
                    len += (entity.Length[j] << (j * 8));
                // Whether to write the prefix is decided from the decoded value, not from how the
                // length was originally encoded.
                if (len > 127)
                {
                    tempbuffer[pos] = Convert.ToByte(0x80 | entity.LengthSize);
                    pos++;
                }
                Array.Copy(entity.Length, 0, tempbuffer, pos, entity.LengthSize);
                pos += entity.LengthSize;
                // Without a sub-entry, the raw Value is written. Otherwise Value is ignored and
                // the sub-entry is encoded recursively after this entry's own Length bytes.
                if (entity.Sub_TLVEntity == null)
                {
                    Array.Copy(entity.Value, 0, tempbuffer, pos, len);
                    pos += len;
                }
                else
                {
                    List<TLVEntity> templist = new List<TLVEntity>();
                    templist.Add(entity.Sub_TLVEntity);
                    byte[] tempbuffer2 = Parse(templist);
                    Array.Copy(tempbuffer2, 0, tempbuffer, pos, tempbuffer2.Length);
                    pos += tempbuffer2.Length;
                }

                i++;
            }

            // Trims the scratch buffer to exactly the bytes written.
            byte[] resultbuffer = new byte[pos];
            Array.Copy(tempbuffer, 0, resultbuffer, 0, pos);
            return resultbuffer;

        }
    }
}
