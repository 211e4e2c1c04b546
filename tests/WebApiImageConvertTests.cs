/*
 * Tests of WebCS.WebApiImageConvert: a payload turned into a Mat and back keeps its size, channel
 * count, row step and every byte, and the Mat holds each byte at its pixel.
 */
using OpenCvSharp;
using System.Linq;
using WebCS;
using Xunit;

namespace Tests
{
    public class WebApiImageConvertTests
    {
        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        public void WebImageToMatAndBackKeepsEveryByte(int channels)
        {
            int width = 5, height = 4;
            var data = Enumerable.Range(0, width * height * channels).Select(i => (byte)(i * 7 % 256)).ToList();
            var img = new WebApiImg(width, height, channels, width * channels, data);

            using Mat mat = WebApiImageConvert.WebImageToMat(img);
            int row = 2, col = 3, at = (row * width + col) * channels;
            if (channels == 1)
            {
                Assert.Equal(data[at], mat.At<byte>(row, col));
            }
            else
            {
                Vec3b pixel = mat.At<Vec3b>(row, col);
                Assert.Equal(new[] { data[at], data[at + 1], data[at + 2] }, new[] { pixel.Item0, pixel.Item1, pixel.Item2 });
            }

            WebApiImg back = WebApiImageConvert.MatToWebImage(mat);
            Assert.Equal((width, height, channels, width * channels), (back.width, back.height, back.channels, back.step));
            Assert.Equal(data, back.data);
        }
    }
}
