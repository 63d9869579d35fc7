/*
 * Checks round trips in the model layer: a Message to bytes and back, including one with an empty
 * body, and an entity through BinaryUtil's string form, including which fields stay null and which
 * graph is refused.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using DRAVIDEX.Model;
using DRAVIDEX.Model.Common;
using Xunit;

namespace DRAVIDEX.Tests
{
    public class ModelTests
    {
        [Fact]
        public void MessageRoundTripsThroughBytes()
        {
            Message m = Message.FromBytes(new Message(3, 4, new byte[] { 9, 8, 7 }).ToBytes());
            Assert.Equal(3, m.Class);
            Assert.Equal(4, m.Flag);
            // Size is the content length, 3 here.
            Assert.Equal(3, m.Size);
            Assert.Equal(new byte[] { 9, 8, 7 }, m.Content);

            byte[] empty = new Message(5, 6, new byte[0]).ToBytes();
            // With no content only the header is left, so Class, Flag and Size take 6 bytes
            // together.
            Assert.Equal(6, empty.Length);
            m = Message.FromBytes(empty);
            Assert.Equal(5, m.Class);
            Assert.Equal(6, m.Flag);
            Assert.Equal(0, m.Size);
        }

        [Fact]
        public void BinaryUtilRoundTripsAnEntity()
        {
            QY_User user = new QY_User { Auto_ID = 12, UserName = "li", Beike_yu = 3.5m, ExpireTime = new DateTime(2030, 1, 2) };
            QY_User back = BinaryUtil.BinaryDeserialize<QY_User>(BinaryUtil.BinarySerialize(user));
            Assert.Equal(12, back.Auto_ID);
            Assert.Equal("li", back.UserName);
            Assert.Equal(3.5m, back.Beike_yu);
            Assert.Equal(new DateTime(2030, 1, 2), back.ExpireTime);
            // Reference fields that were never set come back null.
            Assert.Null(back.Role);
            Assert.Null(back.Email);
            // An ArrayList is refused even with object as the target. No cast to object can fail,
            // so the SerializationException comes from reading the data.
            Assert.Throws<SerializationException>(() => BinaryUtil.BinaryDeserialize<object>(BinaryUtil.BinarySerialize(new ArrayList())));
        }
    }
}
