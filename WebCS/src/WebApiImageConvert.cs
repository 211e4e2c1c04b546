/*
 * Converts between the WebApiImg payload and an OpenCvSharp Mat. WebImageToMat allocates an 8-bit
 * Mat of the payload's height and width and copies the byte list into it from (0,0). MatToWebImage
 * reads pixels back out and records size, channel count and row step.
 */
using OpenCvSharp;
using System;
using System.Linq;

namespace WebCS
{
    public class WebApiImageConvert
    {
        public static Mat WebImageToMat(WebApiImg webImg)
        {
            MatType matType;
            // Three or more channels give CV_8UC3, and one or two give CV_8UC1.
            if (webImg.channels >= 3)
            {
                matType = MatType.CV_8UC3;
            }
            else
            {
                matType = MatType.CV_8UC1;
            }
            Mat m = new Mat(webImg.height, webImg.width, matType);
            webImg.data.ToArray().CopyTo(m.AsSpan<byte>());
            return m;
        }

        public static WebApiImg MatToWebImage(Mat mat)
        {
            byte[] bytes = new byte[mat.Width * mat.Height * mat.Channels()];
            mat.AsSpan<byte>().CopyTo(bytes);
            return new WebApiImg(mat.Width, mat.Rows, mat.Channels(), (int)mat.Step(), bytes.ToList());
        }
    }
}
