/*
 * Declares the enums the settings classes use, plus Args, a static entry point that loads and
 * saves settings through XmlBase. Step groups pass through a static cache keyed by the exact path
 * string. LoadActConf fills the cache and always hands out an object the cache does not hold.
 * SaveActConf refreshes entries that are already cached, and DeleteActConf only drops them. Global
 * settings are read from disk on every call.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace XMLConf
{
    /// <summary>
    /// XmlSerializer stores enums by name, so these numbers matter only where code converts to or
    /// from int. BC = 100 starts a second block that counts up to NoThrough = 112, e.g. Levels is
    /// 102 and HD is 110.
    /// </summary>
    public enum ActType
    {
        Deskew,
        Roate,
        PreCrop,
        Crop,
        NoHole,
        Split,
        Merge

        //12/20/2019 补齐以前的图像处理功能
        , BC = 100
        , Curves
        , Levels
        , NoBG
        , NoNoise
        , CharDeepen
        , SealDeepen
        , BW
        , ReSize
        , InPain
        , HD
        , Photo
        , NoThrough
    }

    // 裁切的模式
    public enum CropMode
    {
        //自动模式
        Auto,
        //固定大小裁切
        Fix
    }

    // 二维码纠偏的按行纠偏，还是按列纠偏
    public enum DeskewTextDirect
    {
        // 按行
        Row,
        // 按列
        Column,
        // 自动检测
        AutoDetect
    }

    // 释放空穿孔的算法类型
    public enum HoleType
    {
        /// <summary>
        /// Shares the numbers 0 to 2 with HoleScanMeth, but -1 means All here and None there. An
        /// int cast between the two enums therefore turns All into None.
        /// </summary>
        All = -1,
        Morphology = 0,
        Blob = 1,
        BigBlob = 2,
    }

    // 二维码拼接算法终类型
    public enum MergeMethod
    {
        // 采用的本地的SURF
        LocalSURF,
        
        //采用远程Photoshop
        RemotePS,
    }

    [System.Serializable]
    public enum RoateSizeMode
    {
        [Description("保持原始图像大小")]KeepSize,
        [Description("自适应图像大小")]AdaptSize
    }

    [System.Serializable]
    public enum SJMarginMode
    {
        [Description("百分比")]Percent,
        [Description("像素")]Pixel,
        [Description("毫米")]Millimeter
    }

    // 大小
    public enum SizeMode
    {
        // 锁定页面打印物理大小
        LockPageSize,

        // 锁定分辨率像素大小
        LockPix,

        // 随图像判断自动调节
        AutoSize
    }

    // 裁切的边框处理模式
    public enum CropBorderMode
    {
        // 自动判断的中心
        AutoCenter,
        // 切边填充
        Fill,
        // 内部切除
        Clip
    }

    // 裁切时剪裁后的填充方式
    public enum CropFillMode
    {
        White,
        Background,
        InPain
    }

    public enum CropBorderFillMode
    {
        Background,
        FixColor
    }

    // 执行完自动分析后的控制模式
    public enum AfterSelectCtrlMode
    {
        // 挨着执行
        Go,

        // 需要交互
        Wait
    }

    // 黑白调整的模式
    public enum BWMode
    {
        Gray,
        BW
    }

    // 颜色通道
    public enum Channle
    {
        Blue,
        Green,
        Red,
        RGB
    }

    // 去噪的算法类型
    public enum BlurAlgorithm
    {
        MedianBlur,
        BilateralFilter,
        MeanShiftFilter,
        Blur,
        GaussianBlur
    }

    // 字符的增强
    public enum CharDeepenMode
    {
        HightDiff,
        Curves
    }

    // 二维码切割算法
    public enum HoleScanMeth
    {
        /// <summary>
        /// Combined modes have their own numbers rather than OR-ed bits: Morphology | Blob gives 1,
        /// which is Blob, not MorphologyAndBlog = 3. Compare whole values.
        /// </summary>
        None = -1,
        Morphology = 0,
        Blob =1,
        BigBlob = 2,
        MorphologyAndBlog = 3,
        MorphologyAndBigBlob = 4,
        BlobAndBigBlob = 5,
        All = 9
    }

    public enum CalMode
    {
        Percent,
        SizeMm
    }

    public static class Args
    {

        public static Dictionary<string, SizeMode> dicSizeMode;
        public static Dictionary<string, ActType> dicActNameToType;
        public static Dictionary<ActType, string> dicActTypeToName;

        public static Dictionary<string, ActConfGroup> dicActConfCache;
        public static RtGlobalArgs LoadGlobalConf(string profile)
        {
            return XmlBase.LoadXml<RtGlobalArgs>(profile);
        }


        /// <summary>
        /// On a cache hit, returns a deep copy of the cached group. On a miss, returns the parsed
        /// object and caches a separate deep copy, so caller edits never reach the cache. A missing
        /// file gives null, which is not cached. Any error is rethrown with the path and original
        /// message.
        /// </summary>
        public static ActConfGroup LoadActConf(string profile)
        {
            #region 泛型缓冲加速

            if (dicActConfCache == null)
            {
                dicActConfCache = new Dictionary<string, ActConfGroup>();
            }
            else
            {
                if (dicActConfCache.TryGetValue(profile, out ActConfGroup cache))
                {
                    return ObjectExt.DeepCopy(cache) as ActConfGroup;
                }
            }

            #endregion

            try
            {
                ActConfGroup args = XmlBase.LoadXml<ActConfGroup>(profile);
                if (args != null)
                {
                    dicActConfCache.Add(profile, ObjectExt.DeepCopy(args) as ActConfGroup);
                }

                return args;

            }
            catch (System.Exception ex)
            {
                throw new System.Exception($"加载XML文件\"{profile}\"错误({ex.Message})。");
            }
        }

        /// <summary>
        /// Writes under the root element root, which LoadXml expects. A path that is already cached
        /// is re-read from the file just written. An uncached path stays uncached.
        /// </summary>
        public static void SaveActConf(ActConfGroup groupConf, string profile)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(profile)));
            XmlBase.SaveXml(profile, groupConf ,typeof(ActConfGroup), "root");

            if (dicActConfCache == null)
            {
                dicActConfCache = new Dictionary<string, ActConfGroup>();
                return;
            }

            if (dicActConfCache.ContainsKey(profile))
            {
                dicActConfCache.Remove(profile);
                ActConfGroup args = XmlBase.LoadXml<ActConfGroup>(profile);
                if (args != null)
                {
                    dicActConfCache.Add(profile, ObjectExt.DeepCopy(args) as ActConfGroup);
                }
            }

        }

        /// <summary>
        /// Removes only the cache entry. The file on disk is left as it is.
        /// </summary>
        public static void DeleteActConf(string profile)
        {
            if (dicActConfCache == null)
            {
                return;
            }

            if (dicActConfCache.ContainsKey(profile))
            {
                dicActConfCache.Remove(profile);
            }

        }
        public static void SaveGlobalConf(RtGlobalArgs globalArgs, string profile)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(profile)));
            XmlBase.SaveXml(profile, globalArgs, typeof(RtGlobalArgs), "root");
        }
    }

}
