using System.Collections;
using System.Collections.Generic;
using System.IO;
using End.EVTANIACore;
using End.EVTANIACore.NetService;
using Xunit;

namespace Tests
{
    public class CodecTests
    {
        private static List<object> RoundTrip(int type, object payload, out int got)
        {
            MemoryStream ms = new MemoryStream(MessageCodec.Encode(type, payload));
            List<object> data = MessageCodec.Decode(MessageCodec.ReadFrame(ms), out got);
            Assert.Null(MessageCodec.ReadFrame(ms));
            return data;
        }

        [Fact]
        public void EveryPayloadKindKeepsItsTypeAndNesting()
        {
            int type;
            Assert.Empty(RoundTrip(109, null, out type));
            Assert.Equal(109, type);
            Assert.Equal(new List<object> { 7 }, RoundTrip(301, 7, out type));
            Assert.Equal(new List<object> { 1L << 40 }, RoundTrip(301, 1L << 40, out type));

            List<object> inner = new List<object> { 5L, "阵", true };
            List<object> data = RoundTrip(1165, new List<object> { -3, 9L, "将领ABC", inner, new List<object>() }, out type);
            Assert.IsType<int>(data[0]);
            Assert.Equal(-3, data[0]);
            Assert.IsType<long>(data[1]);
            Assert.Equal("将领ABC", data[2]);
            ArrayList nested = Assert.IsType<ArrayList>(data[3]);
            Assert.Equal(new object[] { 5L, "阵", true }, nested.ToArray());
            Assert.Empty(Assert.IsType<ArrayList>(data[4]));
        }

        [Fact]
        public void SendEncodesBeforeTheCallerChangesItsList()
        {
            List<object> param = new List<object> { 11L, 1 };
            byte[] frame = MessageCodec.Encode(1207, param);
            param.Clear();
            int type;
            Assert.Equal(2, MessageCodec.Decode(MessageCodec.ReadFrame(new MemoryStream(frame)), out type).Count);
            Assert.Throws<System.NotSupportedException>(() => MessageCodec.Encode(1, 1.5));
        }

        [Fact]
        public void DispatchGivesEachHandlerItsOwnCopyAndKeepsAccountsApart()
        {
            LoginData a = new LoginData("127.0.0.1", 1, "a", "pa");
            LoginData b = new LoginData("127.0.0.1", 1, "b", "pb");
            DataCenter dcA = DataCenter.CreateCenter(a);
            DataCenter dcB = DataCenter.CreateCenter(b);
            try
            {
                // 700 goes to HeroInfoHandler and WorldMapHandler
                new GameRequest(a).Dispatch(700, new List<object> { new ArrayList { new ArrayList { 4, 1 } } });
                Assert.Equal(1, dcA.MyCountryInfo.isCanJuanxian);
                Assert.Equal(1, dcA.isCanjuanxian);
                Assert.Equal(0, dcB.isCanjuanxian);

                List<object> hero = new List<object> { 42L, 30, 100L, 22, 1, "赵云", 10, 999, 1L, 2L, 3L, 4L, 5L, 2, 6L, 1000L, 7 };
                new GameRequest(b).Dispatch(108, hero);
                Assert.Equal("赵云", dcB.CurrentHero.name);
                Assert.Equal(22, dcB.CurrentHero.country);
                Assert.Null(dcA.CurrentHero.name);
                Assert.Equal(17, hero.Count);
            }
            finally
            {
                DataCenter.RemoveCenter(a);
                DataCenter.RemoveCenter(b);
            }
        }
    }
}
