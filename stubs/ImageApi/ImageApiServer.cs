/*
 * Stand-in for the image service that WebClient.WebApi posts to, which can't be had here. It
 * listens with HttpListener on one prefix and answers the nine routes that WebApi calls: each body
 * is read into the WebCS request class that WebApi sends, and the matching WebCS reply class is
 * written back as JSON, with code success and values computed from the request, or code fail and a
 * msg where the request gives nothing to compute from. Any other path answers 404.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using WebCS;

namespace ImageApi
{
    public class ImageApiServer : IDisposable
    {
        static readonly Dictionary<string, Func<string, WebApiRsp>> routes = new Dictionary<string, Func<string, WebApiRsp>>
        {
            ["BC/Color"] = body => BCColor(Read<WebApiReqBC>(body)),
            ["BC/Gray"] = body => BCGray(Read<WebApiReqBC>(body)),
            ["Deskew/Angle"] = body => DeskewAngle(Read<WebApiReqDeskew>(body)),
            ["NoHole/Check"] = body => NoHoleCheck(Read<WebApiReqNoHoleCheck>(body)),
            ["Crop/Rect"] = body => CropRect(Read<WebApiReqCrop>(body)),
            ["Levels/Table"] = body => LevelsTable(Read<WebApiReqLevelsTable>(body)),
            ["Curves/Curve"] = body => CurvesCurve(Read<WebApiReqCurvesCurve>(body)),
            ["Curves/Gray"] = body => CurvesGray(Read<WebApiReqCurvesGray>(body)),
            ["Curves/Color"] = body => CurvesColor(Read<WebApiReqCurvesColor>(body)),
        };

        readonly HttpListener listener = new HttpListener();
        readonly string prefixPath;

        public ImageApiServer(string prefix)
        {
            listener.Prefixes.Add(prefix);
            prefixPath = new Uri(prefix).AbsolutePath;
        }

        /// <summary>
        /// Starts listening and answers the requests one at a time on a background thread.
        /// </summary>
        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException)
                {
                    return;
                }

                // Close, not Dispose: Dispose also drops the connection, which the client may be
                // about to reuse for its next request.
                HttpListenerResponse response = context.Response;
                string route = context.Request.Url.AbsolutePath.Substring(prefixPath.Length);
                if (routes.TryGetValue(route, out Func<string, WebApiRsp> answer))
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    byte[] buffer = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer(body)));
                    response.ContentType = "application/json";
                    response.ContentLength64 = buffer.Length;
                    response.OutputStream.Write(buffer, 0, buffer.Length);
                }
                else
                {
                    response.StatusCode = 404;
                }
                response.Close();
            }
        }

        static T Read<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        static T Fail<T>(T rsp, string msg) where T : WebApiRsp
        {
            rsp.code = WebApiRspCode.fail;
            rsp.msg = msg;
            return rsp;
        }

        static T Success<T>(T rsp) where T : WebApiRsp
        {
            rsp.code = WebApiRspCode.success;
            return rsp;
        }

        static byte ToByte(double value)
        {
            return (byte)Math.Clamp(Math.Round(value), 0, 255);
        }

        static byte[] BCTable(WebApiReqBC req)
        {
            return Enumerable.Range(0, 256)
                .Select(i => ToByte((i - 128) * (100.0 + req.contrast) / 100 + 128 + req.brightness))
                .ToArray();
        }

        static WebApiRsp BCGray(WebApiReqBC req)
        {
            return Success(new WebApiRspBCGray { table = BCTable(req) });
        }

        static WebApiRsp BCColor(WebApiReqBC req)
        {
            byte[] table = BCTable(req);
            return Success(new WebApiRspBCColor { table = table.Concat(table).Concat(table).ToArray() });
        }

        /// <summary>
        /// The mean of the lines' angles in degrees, each folded into (-90, 90], over those whose
        /// absolute value is at most maxAngle.
        /// </summary>
        static WebApiRsp DeskewAngle(WebApiReqDeskew req)
        {
            var angles = (req.lineSegList ?? new List<WebLine>())
                .Select(l => Math.Atan2(l.p2.y - l.p1.y, l.p2.x - l.p1.x) * 180 / Math.PI)
                .Select(a => a > 90 ? a - 180 : a <= -90 ? a + 180 : a)
                .Where(a => Math.Abs(a) <= req.maxAngle)
                .ToList();
            if (angles.Count == 0)
            {
                return Fail(new WebApiRspDeskew(), "no line within maxAngle");
            }
            return Success(new WebApiRspDeskew { angle = (float)angles.Average() });
        }

        /// <summary>
        /// The rectangle centred on centert that reaches as far as the nearest point on each axis.
        /// </summary>
        static WebApiRsp CropRect(WebApiReqCrop req)
        {
            if (req.points == null || req.points.Count < 3)
            {
                return Fail(new WebApiRspCrop(), "fewer than three points");
            }
            int halfWidth = req.points.Min(p => Math.Abs(p.x - req.centert.x));
            int halfHeight = req.points.Min(p => Math.Abs(p.y - req.centert.y));
            var rect = new WebRect { x = req.centert.x - halfWidth, y = req.centert.y - halfHeight, width = 2 * halfWidth, height = 2 * halfHeight };
            return Success(new WebApiRspCrop { rect = rect });
        }

        /// <summary>
        /// The holes with a width and height above zero, overlapping ones merged into their
        /// bounding rectangle until no two overlap.
        /// </summary>
        static WebApiRsp NoHoleCheck(WebApiReqNoHoleCheck req)
        {
            if (req.holes == null)
            {
                return Fail(new WebApiRspNoHoleCheck(), "no hole list");
            }
            var holes = new List<WebRect>();
            foreach (WebRect hole in req.holes.Where(h => h.width > 0 && h.height > 0))
            {
                WebRect merged = hole;
                int at;
                while ((at = holes.FindIndex(h => Overlap(h, merged))) >= 0)
                {
                    merged = Bound(holes[at], merged);
                    holes.RemoveAt(at);
                }
                holes.Add(merged);
            }
            return Success(new WebApiRspNoHoleCheck { holes = holes });
        }

        static bool Overlap(WebRect a, WebRect b)
        {
            return a.x < b.x + b.width && b.x < a.x + a.width && a.y < b.y + b.height && b.y < a.y + a.height;
        }

        static WebRect Bound(WebRect a, WebRect b)
        {
            int x = Math.Min(a.x, b.x), y = Math.Min(a.y, b.y);
            int right = Math.Max(a.x + a.width, b.x + b.width), bottom = Math.Max(a.y + a.height, b.y + b.height);
            return new WebRect { x = x, y = y, width = right - x, height = bottom - y };
        }

        static WebApiRsp LevelsTable(WebApiReqLevelsTable req)
        {
            if (req.inputHighlight <= req.inputShadow || req.inputMidtones <= 0)
            {
                return Fail(new WebApiRspLevelsTable(), "inputHighlight must be above inputShadow and inputMidtones above 0");
            }
            var table = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                int x = req.table != null && req.table.Length == 256 ? req.table[i] : i;
                double v = Math.Clamp((double)(x - req.inputShadow) / (req.inputHighlight - req.inputShadow), 0, 1);
                v = Math.Pow(v, 1 / req.inputMidtones);
                table[i] = ToByte(req.outputShadow + v * (req.outputHighlight - req.outputShadow));
            }
            return Success(new WebApiRspLevelsTable { table = table });
        }

        /// <summary>
        /// The points sorted by x and joined by straight lines, the first and last point's y held
        /// beyond them; null with fewer than two points.
        /// </summary>
        static double[] Curve(List<WebPoint> points)
        {
            if (points == null || points.Count < 2)
            {
                return null;
            }
            var sorted = points.OrderBy(p => p.x).ToList();
            var curve = new double[256];
            for (int i = 0; i < 256; i++)
            {
                int k = 1;
                while (k < sorted.Count - 1 && sorted[k].x < i)
                {
                    k++;
                }
                WebPoint a = sorted[k - 1], b = sorted[k];
                if (i <= a.x)
                {
                    curve[i] = a.y;
                }
                else if (i >= b.x)
                {
                    curve[i] = b.y;
                }
                else
                {
                    curve[i] = a.y + (double)(b.y - a.y) * (i - a.x) / (b.x - a.x);
                }
            }
            return curve;
        }

        /// <summary>
        /// The curve rounded and clamped to bytes, or the identity with fewer than two points.
        /// </summary>
        static byte[] CurveBytes(List<WebPoint> points)
        {
            double[] curve = Curve(points);
            return curve == null ? Enumerable.Range(0, 256).Select(i => (byte)i).ToArray() : curve.Select(ToByte).ToArray();
        }

        static WebApiRsp CurvesCurve(WebApiReqCurvesCurve req)
        {
            double[] curve = Curve(req.points);
            return curve == null ? Fail(new WebApiRspCurvesCurve(), "fewer than two points") : Success(new WebApiRspCurvesCurve { table = curve });
        }

        static WebApiRsp CurvesGray(WebApiReqCurvesGray req)
        {
            double[] curve = Curve(req.points);
            return curve == null ? Fail(new WebApiRspCurvesGray(), "fewer than two points") : Success(new WebApiRspCurvesGray { table = curve.Select(ToByte).ToArray() });
        }

        /// <summary>
        /// Rows 0, 1 and 2 for blue, green and red: the rgb curve of that channel's curve.
        /// </summary>
        static WebApiRsp CurvesColor(WebApiReqCurvesColor req)
        {
            byte[] rgb = CurveBytes(req.rgb);
            var channels = new[] { CurveBytes(req.blue), CurveBytes(req.green), CurveBytes(req.red) };
            var table = new byte[3, 256];
            for (int c = 0; c < 3; c++)
            {
                for (int i = 0; i < 256; i++)
                {
                    table[c, i] = rgb[channels[c][i]];
                }
            }
            return Success(new WebApiRspCurvesColor { table = table });
        }
    }
}
