/*
 * Tests of XMLConf.Args: step groups and global settings written as XML and read back, the errors
 * of a load, and the cache that LoadActConf, SaveActConf and DeleteActConf keep, with the copies
 * ObjectExt makes for it. Each test works in a fresh temporary folder, or the current one for a
 * bare file name.
 */
using OpenCvSharp;
using System;
using System.IO;
using System.Linq;
using XMLConf;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test and disposes it afterwards, so each test gets its
    /// own random folder path. Nothing here creates the folder, so a test that writes into it
    /// without Args creates it first.
    /// </summary>
    public class ArgsTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public void Dispose()
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Holds one BC step with the given bright. Together with Bright, it lets the cache tests
        /// tell by a number which write a load reflects.
        /// </summary>
        static ActConfGroup BCGroup(int bright)
        {
            var group = new ActConfGroup();
            group.Actions.Add(new ActTypeArgs { actType = ActType.BC, args = new ActArgsBC { bright = bright } });
            return group;
        }

        static int Bright(ActConfGroup group)
        {
            return ((ActArgsBC)group.Actions[0].args).bright;
        }

        /// <summary>
        /// Every args class goes through one save and load, all under actType HD, so only each
        /// step's own serialized class can bring it back. The asserted indices point into all: 1 is
        /// crop, 7 is BC, 8 is curves and 18 is Gamma.
        /// </summary>
        [Fact]
        public void SaveActConfThenLoadActConfKeepsEveryStepClassAndValue()
        {
            var curves = new ActArgsCurves();
            curves.rgbPoints.Add(new Point(10, 20));
            var crop = new ActArgsCrop();
            // A value three objects deep shows that nested settings come back, not only top-level
            // fields.
            crop.ExtArgs.AutoCropWhiteArgs.BorderDetect.vMin = 200;
            var all = new object[]
            {
                new ActArgsDeskew(), crop, new ActArgsRoate(), new ActArgsSplit(), new ActArgsMerge(),
                new ActArgsNoHole(), new ActArgsInPain(), new ActArgsBC { bright = 30, contrast = -5 }, curves,
                new ActArgsBW(), new ActArgsNoBG(), new ActArgsNoThrough(), new ActArgsNoNoise(),
                new ActArgsCharDeepen(), new ActArgsSealDeepen(), new ActArgsLevels(), new ActArgsLevel(),
                new ActArgsReSize(), new ActArgsGamma { Gamma = 1.8 }, new ActArgsHD()
            };
            var group = new ActConfGroup { Desc = "all steps" };
            group.Actions.AddRange(all.Select(a => new ActTypeArgs { actType = ActType.HD, args = a }));
            string path = Path.Combine(folder, "steps.xml");

            Args.SaveActConf(group, path);
            ActConfGroup loaded = Args.LoadActConf(path);

            Assert.Equal("all steps", loaded.Desc);
            // Comparing the two type sequences also checks the steps' count and order.
            Assert.Equal(all.Select(a => a.GetType()), loaded.Actions.Select(a => a.args.GetType()));
            Assert.Equal(new Point(10, 20), ((ActArgsCurves)loaded.Actions[8].args).rgbPoints.Single());
            var bc = (ActArgsBC)loaded.Actions[7].args;
            Assert.Equal((30, -5), (bc.bright, bc.contrast));
            Assert.Equal(200, ((ActArgsCrop)loaded.Actions[1].args).ExtArgs.AutoCropWhiteArgs.BorderDetect.vMin);
            Assert.Equal(1.8, ((ActArgsGamma)loaded.Actions[18].args).Gamma);
        }

        /// <summary>
        /// The save gets a relative name and the load gets its full path, so both must resolve
        /// against the current folder. The finally block removes the file there, since Dispose only
        /// clears the temporary folder.
        /// </summary>
        [Fact]
        public void SaveActConfToABareFileNameWritesTheCurrentFolder()
        {
            string name = Path.GetRandomFileName() + ".xml";
            try
            {
                Args.SaveActConf(BCGroup(10), name);

                Assert.Equal(10, Bright(Args.LoadActConf(Path.GetFullPath(name))));
            }
            finally
            {
                File.Delete(name);
            }
        }

        [Fact]
        public void RepeatedLoadsGenerateNoNewSerializerAssemblies()
        {
            string path = Path.Combine(folder, "global.xml");
            Args.SaveGlobalConf(new RtGlobalArgs(), path);
            // This first load stays out of the baseline, so anything generated once for the type
            // is already counted. Only growth over the next three loads fails the test.
            Args.LoadGlobalConf(path);
            int generated = AppDomain.CurrentDomain.GetAssemblies().Count(a => a.IsDynamic);

            for (int i = 0; i < 3; i++)
            {
                Args.LoadGlobalConf(path);
            }

            Assert.Equal(generated, AppDomain.CurrentDomain.GetAssemblies().Count(a => a.IsDynamic));
        }

        [Fact]
        public void DeepCopyOfArraysKeepsEmptyNullAndDerivedElements()
        {
            // The cast fails unless the copy of an empty array keeps its element type.
            Assert.Empty((ActArgsBC[])ObjectExt.DeepCopy(new ActArgsBC[0]));

            // The null element must stay null, and the ActArgsBW held as object must keep its
            // runtime class.
            var copy = (object[])ObjectExt.DeepCopy(new object[] { null, new ActArgsBC { bright = 5 }, new ActArgsBW() });

            Assert.Null(copy[0]);
            Assert.Equal(5, ((ActArgsBC)copy[1]).bright);
            Assert.IsType<ActArgsBW>(copy[2]);
        }

        [Fact]
        public void LoadActConfOfMissingOrMalformedFile()
        {
            // A missing file gives null rather than an exception.
            Assert.Null(Args.LoadActConf(Path.Combine(folder, "missing.xml")));

            string path = Path.Combine(folder, "bad.xml");
            Directory.CreateDirectory(folder);
            File.WriteAllText(path, "<root><Ver>");
            // The truncated XML makes the load throw, and the message must name the path.
            Exception ex = Assert.ThrowsAny<Exception>(() => Args.LoadActConf(path));
            Assert.Contains(path, ex.Message);
        }

        [Fact]
        public void LoadActConfHandsOutCopiesOfTheCache()
        {
            string path = Path.Combine(folder, "steps.xml");
            Args.SaveActConf(BCGroup(10), path);

            ((ActArgsBC)Args.LoadActConf(path).Actions[0].args).bright = 99;

            // The 99 set on the first loaded group must not reach this load, so loads hand out
            // copies rather than the cached object.
            Assert.Equal(10, Bright(Args.LoadActConf(path)));
        }

        [Fact]
        public void SaveActConfOfACachedPathRefreshesItsEntry()
        {
            string path = Path.Combine(folder, "steps.xml");
            Args.SaveActConf(BCGroup(10), path);
            Args.LoadActConf(path);

            // Saving over a path that was already loaded must replace the cached 10.
            Args.SaveActConf(BCGroup(20), path);

            Assert.Equal(20, Bright(Args.LoadActConf(path)));
        }

        [Fact]
        public void DeleteActConfDropsOnlyTheCacheEntry()
        {
            string path = Path.Combine(folder, "steps.xml");
            Args.SaveActConf(BCGroup(10), path);
            Args.LoadActConf(path);
            // XmlBase.SaveXml writes 30 without going through Args, so getting 10 back shows the
            // load is served from the cache.
            XmlBase.SaveXml(path, BCGroup(30), typeof(ActConfGroup), "root");
            Assert.Equal(10, Bright(Args.LoadActConf(path)));

            // The file survives DeleteActConf, and the next load reads 30 from it.
            Args.DeleteActConf(path);

            Assert.True(File.Exists(path));
            Assert.Equal(30, Bright(Args.LoadActConf(path)));
        }

        [Fact]
        public void SaveGlobalConfThenLoadGlobalConf()
        {
            var global = new RtGlobalArgs { Ver = "2", PsVisible = true, Quality = 60, SelectCtrlMode = AfterSelectCtrlMode.Wait };
            string path = Path.Combine(folder, "global.xml");

            Args.SaveGlobalConf(global, path);
            RtGlobalArgs loaded = Args.LoadGlobalConf(path);

            Assert.Equal(("2", true, 60, AfterSelectCtrlMode.Wait), (loaded.Ver, loaded.PsVisible, loaded.Quality, loaded.SelectCtrlMode));
        }
    }
}
