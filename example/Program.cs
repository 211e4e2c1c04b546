/*
 * Example of the three parts together: saves and loads a brightness/contrast step and a levels
 * step with XMLConf, asks the image service for their tables through WebClient, and runs a small
 * gray gradient through the combined table with WebCS and OpenCvSharp.
 * Arguments: a folder, a brightness and a contrast.
 */
using OpenCvSharp;
using System;
using System.IO;
using System.Linq;
using WebClient;
using WebCS;
using XMLConf;

namespace Example
{
    public class Program
    {
        public static void Main(string[] args)
        {
            string profile = Path.Combine(args[0], "steps.xml");
            var group = new ActConfGroup();
            group.Actions.Add(new ActTypeArgs { actType = ActType.BC, args = new ActArgsBC { bright = int.Parse(args[1]), contrast = int.Parse(args[2]) } });
            group.Actions.Add(new ActTypeArgs { actType = ActType.Levels, args = new ActArgsLevels() });
            Args.SaveActConf(group, profile);
            ActConfGroup steps = Args.LoadActConf(profile);

            var bc = (ActArgsBC)steps.Actions[0].args;
            ActArgsLevel level = ((ActArgsLevels)steps.Actions[1].args).rgbCtrlArgs;
            WebApiRspBCGray bcRsp = WebApi.BCGray(bc.bright, bc.contrast);
            if (bcRsp.code == WebApiRspCode.fail)
            {
                Console.WriteLine(bcRsp.msg);
                return;
            }
            WebApiRspLevelsTable levelsRsp = WebApi.LevelsGetTable(level.Highlight, level.Shadow, level.Midtones, level.OutputHighlight, level.OutputShadow, bcRsp.table);
            if (levelsRsp.code == WebApiRspCode.fail)
            {
                Console.WriteLine(levelsRsp.msg);
                return;
            }

            var gradient = new WebApiImg(8, 1, 1, 8, Enumerable.Range(0, 8).Select(i => (byte)(i * 32)).ToList());
            using (Mat before = WebApiImageConvert.WebImageToMat(gradient))
            using (Mat after = new Mat())
            {
                Cv2.LUT(before, levelsRsp.table, after);
                Console.WriteLine($"before: {string.Join(" ", gradient.data)}");
                Console.WriteLine($"after:  {string.Join(" ", WebApiImageConvert.MatToWebImage(after).data)}");
            }
        }
    }
}
