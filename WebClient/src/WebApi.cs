/*
 * Sends image adjustment requests to the image service as JSON POSTs and returns the parsed
 * replies. Each public WebApi method fills a request object and picks a route, and the generic
 * WebPost serializes it, sends it synchronously and deserializes the body into the matching
 * response type. No state is kept between calls, so they can be made in any order.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using WebCS;

namespace WebClient
{
    /// <summary>
    /// Each method blocks until the service answers, and network or HTTP errors come out of WebPost
    /// as exceptions.
    /// </summary>
    public class WebApi
    {
        public static WebApiRspBCColor BCColor(int brightness, int contrast)
        {
            var req = new WebApiReqBC(brightness, contrast);
            return WebPost<WebApiReqBC, WebApiRspBCColor>.Post("BC/Color", req);
        }

        public static WebApiRspBCGray BCGray(int brightness, int contrast)
        {
            var req = new WebApiReqBC(brightness, contrast);
            return WebPost<WebApiReqBC, WebApiRspBCGray>.Post("BC/Gray", req);
        }

        public static WebApiRspDeskew DeskewGetAngel(int maxAngel, List<WebLine> lineSegList)
        {
            var req = new WebApiReqDeskew(maxAngel, lineSegList);
            return WebPost<WebApiReqDeskew, WebApiRspDeskew>.Post("Deskew/Angle", req);
        }

        public static WebApiRspNoHoleCheck NoHoleCheck(List<WebRect> holes)
        {
            var req = new WebApiReqNoHoleCheck();
            req.holes = holes;

            return WebPost<WebApiReqNoHoleCheck, WebApiRspNoHoleCheck>.Post("NoHole/Check", req);
        }

        public static WebApiRspCrop CropGetRect(WebPoint center, List<WebPoint> polyPoints)
        {
            var req = new WebApiReqCrop(center, polyPoints);
            return WebPost<WebApiReqCrop, WebApiRspCrop>.Post("Crop/Rect", req);
        }

        /// <summary>
        /// Newtonsoft.Json writes the byte array as a Base64 string, and a null array is sent as
        /// null.
        /// </summary>
        public static WebApiRspLevelsTable LevelsGetTable(int inputHighlight,int inputShadow,float inputMidtones,int outputHighlight,int outputShadow,byte[] table)
        {
            var req = new WebApiReqLevelsTable();
            req.inputHighlight = inputHighlight;
            req.inputShadow = inputShadow;
            req.inputMidtones = inputMidtones;
            req.outputHighlight = outputHighlight;
            req.outputShadow = outputShadow;
            req.table = table;

            return WebPost<WebApiReqLevelsTable, WebApiRspLevelsTable>.Post("Levels/Table", req);
        }

        public static WebApiRspCurvesCurve CurvesGetCurve(List<WebPoint> points)
        {
            var req = new WebApiReqCurvesCurve();
            req.points = points;

            return WebPost<WebApiReqCurvesCurve, WebApiRspCurvesCurve>.Post("Curves/Curve", req);
        }

        public static WebApiRspCurvesColor CurvesGetColorTable(List<WebPoint> rgbPoints, List<WebPoint> redPoints, List<WebPoint> greenPoints, List<WebPoint> bluePoints)
        {
            var req = new WebApiReqCurvesColor();

            req.blue = bluePoints;
            req.green = greenPoints;
            req.red = redPoints;
            req.rgb = rgbPoints;

            return WebPost<WebApiReqCurvesColor, WebApiRspCurvesColor>.Post("Curves/Color", req);
        }

        public static WebApiRspCurvesGray CurvesGetGrayTable(List<WebPoint> points)
        {
            var req = new WebApiReqCurvesGray();
            req.points = points;

            return WebPost<WebApiReqCurvesGray, WebApiRspCurvesGray>.Post("Curves/Gray", req);
        }
    }

    /// <summary>
    /// Each request and response pair is its own closed generic type, so the static prefix below is
    /// held once per pair, always with the same value: the environment variable IMAGE_API when it
    /// is set, read at the pair's first call.
    /// </summary>
    class WebPost<TReq, TRsp>
    {
        static string routerPrefix = Environment.GetEnvironmentVariable("IMAGE_API") ?? "http://api.imaging.example:8082/ImageApi/";

        public static TRsp Post(string routerSuffix, TReq req)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create($"{routerPrefix}{routerSuffix}");
            request.Method = "Post";
            request.ContentType = "application/json";

            String json = JsonConvert.SerializeObject(req);
            // Encoding.Default is the machine's ANSI code page, so ContentLength must come from
            // the byte count rather than the string length, because the two differ for non-ASCII
            // text.
            byte[] buffer = Encoding.Default.GetBytes(json);

            // ContentLength must be set before GetRequestStream is called, or setting it throws.
            request.ContentLength = buffer.Length;
            Stream newStream = request.GetRequestStream();
            newStream.Write(buffer, 0, buffer.Length);
            // The body must be fully written and the stream closed before GetResponse reads the
            // reply.
            newStream.Close();

            // GetResponse throws WebException on non-success status codes, so only successful
            // replies are parsed here.
            using (StreamReader sr = new StreamReader(request.GetResponse().GetResponseStream()))
            {
                var rspJson = sr.ReadToEnd();
                // JSON fields that TRsp lacks are ignored, and TRsp members that the JSON lacks
                // keep their default values.
                return JsonConvert.DeserializeObject<TRsp>(rspJson);
            }
        }
    }
}
