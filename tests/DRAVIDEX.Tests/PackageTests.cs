/*
 * Checks two byte framings. DRAVIDEXPackage.GetPageBytes wraps its parts between hh and a line
 * break. TLVPackage reads a TLV byte string into entities, and then writes them back byte for
 * byte.
 */
using System.Collections.Generic;
using System.Linq;
using DRAVIDEX.Common;
using DRAVIDEX.Model.Common;
using Xunit;

namespace DRAVIDEX.Tests
{
    public class PackageTests
    {
        [Fact]
        public void GetPageBytesFramesThePartsInOrder()
        {
            byte[] tag = { 7 }, size = { 2 }, length = { 9, 9 }, fenzhi = { 0 }, content = { 1, 2, 3 };
            // Each overload writes 104 104 (hh), the tag, the given parts in argument order, then
            // 13 10 (\r\n), and adds no lengths of its own. Here 3 content bytes give 8 bytes in
            // all.
            Assert.Equal(new byte[] { 104, 104, 7, 1, 2, 3, 13, 10 }, DRAVIDEXPackage.GetPageBytes(tag, content));
            Assert.Equal(new byte[] { 104, 104, 7, 9, 9, 1, 2, 3, 13, 10 }, DRAVIDEXPackage.GetPageBytes(tag, length, content));
            Assert.Equal(new byte[] { 104, 104, 7, 2, 9, 9, 1, 2, 3, 13, 10 }, DRAVIDEXPackage.GetPageBytes(tag, size, length, content));
            Assert.Equal(new byte[] { 104, 104, 7, 2, 9, 9, 0, 1, 2, 3, 13, 10 }, DRAVIDEXPackage.GetPageBytes(tag, size, length, fenzhi, content));
        }

        [Fact]
        public void TlvConstructReadsEachTagFormAndParseGivesTheBytesBack()
        {
            List<byte> buffer = new List<byte> { 0x01, 0x03, (byte)'a', (byte)'b', (byte)'c' };
            // 0x1F sets all five low tag bits, so the tag continues. 0x81 has its top bit set, so
            // it continues again, and 0x02 ends it. The result is a three-byte tag, then length 2.
            buffer.AddRange(new byte[] { 0x1F, 0x81, 0x02, 0x02, 0xAA, 0xBB });
            // Length 0x81 is the long form: one length byte follows, giving 200.
            buffer.AddRange(new byte[] { 0x04, 0x81, 200 });
            buffer.AddRange(Enumerable.Range(0, 200).Select(i => (byte)i));
            // Tag 0x21 has bit 0x20 set, so its 5 value bytes are read as a nested entity: tag
            // 0x02, length 3, value 1 2 3.
            buffer.AddRange(new byte[] { 0x21, 0x05, 0x02, 0x03, 0x01, 0x02, 0x03 });
            // Long-form lengths on both levels. The outer 133 counts the inner tag, its 0x81 130
            // length and 130 value bytes: 1 + 2 + 130.
            buffer.AddRange(new byte[] { 0x22, 0x81, 133, 0x02, 0x81, 130 });
            buffer.AddRange(Enumerable.Range(0, 130).Select(i => (byte)i));

            List<TLVEntity> list = TLVPackage.Construct(buffer.ToArray());

            Assert.Equal(5, list.Count);
            Assert.Equal(new byte[] { 0x01 }, list[0].Tag);
            Assert.Equal("abc", System.Text.Encoding.ASCII.GetString(list[0].Value));
            Assert.Equal(new byte[] { 0x1F, 0x81, 0x02 }, list[1].Tag);
            Assert.Equal(new byte[] { 0xAA, 0xBB }, list[1].Value);
            Assert.Equal(200, list[2].Value.Length);
            Assert.Equal(199, list[2].Value[199]);
            Assert.Equal(new byte[] { 0x21 }, list[3].Tag);
            Assert.Equal(new byte[] { 0x02 }, list[3].Sub_TLVEntity.Tag);
            Assert.Equal(new byte[] { 1, 2, 3 }, list[3].Sub_TLVEntity.Value);
            Assert.Equal(new byte[] { 0x02 }, list[4].Sub_TLVEntity.Tag);
            Assert.Equal(129, list[4].Sub_TLVEntity.Value[129]);
            // Parse gives back the exact input, so multi-byte tags and long-form lengths are
            // written as they were read.
            Assert.Equal(buffer.ToArray(), TLVPackage.Parse(list));
        }
    }
}
