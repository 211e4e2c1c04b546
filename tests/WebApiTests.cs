/*
 * Tests of WebClient.WebApi: each method posts through WebPost to the image service stand-in,
 * which a fixture starts on a free loopback port, and gets back the reply computed from its input.
 */
using ImageApi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using WebClient;
using WebCS;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Sets IMAGE_API before the first WebApi call, since WebPost reads it once for each pair of
    /// request and reply types.
    /// </summary>
    public class ImageApiFixture : IDisposable
    {
        readonly ImageApiServer server;

        public ImageApiFixture()
        {
            // Port 0 lets the system pick a free loopback port. The probe stops so that
            // HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string prefix = $"http://127.0.0.1:{port}/ImageApi/";
            Environment.SetEnvironmentVariable("IMAGE_API", prefix);
            server = new ImageApiServer(prefix);
            server.Start();
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }

    public class WebApiTests : IClassFixture<ImageApiFixture>
    {
        static WebPoint P(int x, int y)
        {
            return new WebPoint { x = x, y = y };
        }

        static WebRect R(int x, int y, int width, int height)
        {
            return new WebRect { x = x, y = y, width = width, height = height };
        }

        [Fact]
        public void BCGrayScalesAroundTheMiddleAndClamps()
        {
            WebApiRspBCGray rsp = WebApi.BCGray(10, 50);

            Assert.Equal(WebApiRspCode.success, rsp.code);
            Assert.Equal(new byte[] { 0, 138, 246, 255 }, new[] { rsp.table[0], rsp.table[128], rsp.table[200], rsp.table[255] });
        }

        [Fact]
        public void BCColorRepeatsTheTableForThreeChannels()
        {
            // Each value drops by 20 and the table repeats three times. Entry 10 of the second
            // copy is -10, clamped to 0, and entry 100 of the third copy is 80.
            WebApiRspBCColor rsp = WebApi.BCColor(-20, 0);

            Assert.Equal(WebApiRspCode.success, rsp.code);
            Assert.Equal(768, rsp.table.Length);
            Assert.Equal(new byte[] { 0, 80, 235 }, new[] { rsp.table[256 + 10], rsp.table[512 + 100], rsp.table[255] });
        }

        [Fact]
        public void DeskewGetAngelAveragesFoldedAnglesWithinTheLimit()
        {
            var lines = new List<WebLine>
            {
                new WebLine { p1 = P(0, 0), p2 = P(10, 1) },
                new WebLine { p1 = P(10, 0), p2 = P(0, 2) },
                new WebLine { p1 = P(0, 0), p2 = P(0, 10) },
            };

            // Folded, the second line's 168.69 degrees becomes -11.31. The vertical line stays at
            // 90, which is above 20, so the mean is the first and second angles summed and halved.
            WebApiRspDeskew rsp = WebApi.DeskewGetAngel(20, lines);

            Assert.Equal(WebApiRspCode.success, rsp.code);
            Assert.Equal((Math.Atan(0.1) - Math.Atan(0.2)) * 90 / Math.PI, rsp.angle, 4);
        }

        [Fact]
        public void NoHoleCheckDropsEmptyHolesAndMergesOverlappingOnes()
        {
            var holes = new List<WebRect> { R(0, 0, 10, 10), R(20, 0, 10, 10), R(100, 100, 0, 5), R(50, 50, 5, 5), R(8, 2, 14, 4) };

            // The zero-width hole is dropped. The hole at (8, 2) merges with the origin one into
            // (0, 0, 22, 10), which then takes in (20, 0) to give (0, 0, 30, 10). The reply order
            // is not fixed, hence the sort.
            WebApiRspNoHoleCheck rsp = WebApi.NoHoleCheck(holes);

            Assert.Equal(WebApiRspCode.success, rsp.code);
            Assert.Equal(new[] { R(0, 0, 30, 10), R(50, 50, 5, 5) }, rsp.holes.OrderBy(h => h.x));
        }

        [Fact]
        public void CropGetRectReachesTheNearestPointOnEachAxis()
        {
            // The nearest x is 60, ten from 50, and the nearest y is 35, five from 40. The two
            // come from different points.
            WebApiRspCrop rsp = WebApi.CropGetRect(P(50, 40), new List<WebPoint> { P(10, 0), P(80, 100), P(60, 35) });

            Assert.Equal(WebApiRspCode.success, rsp.code);
            Assert.Equal(R(40, 35, 20, 10), rsp.rect);
        }

        [Fact]
        public void LevelsGetTableMapsTheInputRangeThroughMidtonesAndAGivenTable()
        {
            // Input 125 lies halfway between 50 and 200, and 0.5 raised to the power 1/2, times
            // 255, rounds to 180. With the inverted table, index 130 first becomes 125.
            WebApiRspLevelsTable plain = WebApi.LevelsGetTable(200, 50, 2, 255, 0, null);
            byte[] inverted = Enumerable.Range(0, 256).Select(i => (byte)(255 - i)).ToArray();
            WebApiRspLevelsTable chained = WebApi.LevelsGetTable(200, 50, 2, 255, 0, inverted);

            Assert.Equal(WebApiRspCode.success, plain.code);
            Assert.Equal(new byte[] { 0, 180, 255 }, new[] { plain.table[20], plain.table[125], plain.table[220] });
            Assert.Equal(new byte[] { 255, 180, 0 }, new[] { chained.table[0], chained.table[130], chained.table[255] });
        }

        [Fact]
        public void CurvesGetCurveJoinsSortedPointsAndHoldsTheEnds()
        {
            // Sorted, the points are (50, 0), (100, 200) and (200, 100). So 75 lies halfway up to
            // 100, 150 lies halfway down to 150, and 255 holds the last y.
            WebApiRspCurvesCurve rsp = WebApi.CurvesGetCurve(new List<WebPoint> { P(200, 100), P(50, 0), P(100, 200) });

            Assert.Equal(WebApiRspCode.success, rsp.code);
            Assert.Equal(new double[] { 0, 0, 100, 150, 100 }, new[] { rsp.table[0], rsp.table[50], rsp.table[75], rsp.table[150], rsp.table[255] });
        }

        [Fact]
        public void CurvesGetGrayTableRoundsAndClampsTheCurve()
        {
            // At 128 the curve is 10 + 290 * 128 / 255, about 155.57, which rounds to 156.
            WebApiRspCurvesGray rsp = WebApi.CurvesGetGrayTable(new List<WebPoint> { P(0, 10), P(255, 300) });

            Assert.Equal(WebApiRspCode.success, rsp.code);
            Assert.Equal(new byte[] { 10, 156, 255 }, new[] { rsp.table[0], rsp.table[128], rsp.table[255] });
        }

        [Fact]
        public void CurvesGetColorTableAppliesTheRgbCurveAfterEachChannel()
        {
            var invert = new List<WebPoint> { P(0, 255), P(255, 0) };
            var red = new List<WebPoint> { P(0, 0), P(255, 128) };
            var blue = new List<WebPoint> { P(0, 100), P(100, 100) };

            // Row 0 is blue, held at 100 everywhere, which inverts to 155. Row 1 is green, whose
            // empty list leaves the identity, so 10 inverts to 245. Row 2 is red, which maps 255
            // to 128, inverted to 127.
            WebApiRspCurvesColor rsp = WebApi.CurvesGetColorTable(invert, red, new List<WebPoint>(), blue);

            Assert.Equal(WebApiRspCode.success, rsp.code);
            Assert.Equal(new byte[] { 155, 155, 245, 127 }, new[] { rsp.table[0, 0], rsp.table[0, 255], rsp.table[1, 10], rsp.table[2, 255] });
        }

        [Fact]
        public void ARequestWithNothingToComputeFromGetsAFailReply()
        {
            // A single point leaves Curve returning null, so the reply is fail.
            WebApiRspCurvesCurve rsp = WebApi.CurvesGetCurve(new List<WebPoint> { P(5, 5) });

            Assert.Equal(WebApiRspCode.fail, rsp.code);
            Assert.Equal("fewer than two points", rsp.msg);
        }
    }
}
