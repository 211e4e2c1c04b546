/*
 * Defines the XML-serializable parameter classes for each image-processing step, plus
 * ActConfGroup, which holds the steps in order. ActConfGroup keeps a list of ActTypeArgs. Each
 * pairs an ActType with an args object that is, at run time, one of the ActArgs classes. The
 * XmlInclude list on ActConfGroup lets XmlSerializer write and read those classes through the
 * object-typed field. Every class has a public parameterless constructor that sets defaults and
 * creates its nested objects. XmlSerializer and ObjectExt.DeepCopy both call that constructor
 * before filling fields, so any value a file leaves out keeps its default, and no two instances
 * share a nested object.
 */
using OpenCvSharp;
using System.Collections.Generic;
using System.Xml.Serialization;

// See the documentation for more details:
// https://docs.microsoft.com/en-us/dotnet/standard/serialization/controlling-xml-serialization-using-attributes

namespace XMLConf
{
    #region 输出结构

    /// <summary>
    /// XmlSerializer only knows the declared types of members, and args is typed as object. Each
    /// class listed here is registered so it can be written with its type name and read back as
    /// that class. Serializing a group whose args holds a class missing from this list throws
    /// instead of writing.
    /// </summary>
    [UnityEngine.SerializeField]
    [XmlInclude(typeof(ActTypeArgs))]
    [XmlInclude(typeof(ActArgsDeskew))]
    [XmlInclude(typeof(ActArgsCrop))]
    [XmlInclude(typeof(ActArgsRoate))]
    [XmlInclude(typeof(ActArgsSplit))]
    [XmlInclude(typeof(ActArgsMerge))]
    [XmlInclude(typeof(ActArgsNoHole))]
    [XmlInclude(typeof(ActArgsInPain))]
    [XmlInclude(typeof(ActArgsBC))]
    [XmlInclude(typeof(ActArgsCurves))]
    [XmlInclude(typeof(ActArgsBW))]
    [XmlInclude(typeof(ActArgsNoBG))]
    [XmlInclude(typeof(ActArgsNoThrough))]
    [XmlInclude(typeof(ActArgsNoNoise))]
    [XmlInclude(typeof(ActArgsCharDeepen))]
    [XmlInclude(typeof(ActArgsSealDeepen))]
    [XmlInclude(typeof(ActArgsLevels))]
    [XmlInclude(typeof(ActArgsLevel))]
    [XmlInclude(typeof(ActArgsReSize))]
    [XmlInclude(typeof(ActArgsGamma))]
    [XmlInclude(typeof(ActArgsHD))]
    public class ActConfGroup
    {
        //配置文件的版本
        public string Ver;

        //说明和备注
        public string Desc;


        /// <summary>
        /// Steps run in list order. The constructor creates this list empty, so a new group, or a
        /// loaded file with no Actions element, has Count 0 rather than null.
        /// </summary>
        public List<ActTypeArgs> Actions;


        /// <summary>
        /// These defaults survive loading for any element the file omits; for example, a file
        /// without a Ver element still reads as V1.0.
        /// </summary>
        public ActConfGroup()
        {
            Ver = "V1.0";
            Desc = "";
            Actions = new List<ActTypeArgs>();
        }
    }

    /// <summary>
    /// One step: actType names the step and args carries its parameters, e.g. ActType.Deskew with
    /// an ActArgsDeskew. Nothing in this class checks that the two match, so code reading args must
    /// cast it to the class its actType implies.
    /// </summary>
    [System.Serializable]
    public class ActTypeArgs
    {
        public ActType actType;
        public object args;

    }

    // 二维码纠偏的配置参数
    [System.Serializable]
    public class ActArgsDeskew
    {
        // 跳过边缘 OK
        public SJMargin SkipMargin;

        // 纠偏时使用的旋转函数的配置参数
        public ArgsDeskewRoate ArgsRoate;


        // 文字行列模式
        public DeskewTextDirect TextDirect;

        // 纠偏的最大范围  度数  OK
        public int MaxAngel = 25;

        // 忽视直线检测的边缘精度
        public double IgnoreEdge = 0.05;

        // 二次纠偏时的预剪裁干扰的比例
        public double PreCropPercent = 0.2;

        // 二值化阈值干扰
        public int BThresh = 150;

        // 二值化Canny边缘阈值1
        public int CThresh1 = 125;
        // 二值化Canny边缘阈值1
        public int CThresh2 = 325;

        // 探索长直线的最大起始边界
        public double LLMaxPercent = 0.1;
        // 探索长直线的最大起始边界
        public double LLMinPercent = 0.1;

        // 起始边界的伸展步长
        public double LLPercentStep = 0.02;

        // 探索长线的最大阈值
        public int LLMaxVo = 100;
        // 探索长线的最小阈值
        public int LLMinVo = 100;

        // 探索长线的阈值伸展步长
        public int LLVoStep = 5;

        // 探索长线的直线桥距
        public int LLGap = 5;

        // 探索长线的直线数量
        public int LLCount = 10;

        // 探索短直线的临界阈值
        public int SLVo = 180;

        // 探索短直线的探索半径
        public int SLLen = 30;

        // 探索短直线的直线桥距
        public int SLGap = 15;

        // 探索短直线的直线数量
        public int SLCount = 10;

        // 合法短直线连线的角度临界值
        public int SLAngelThresh = 2;

        // 删除文字块的二值化阈值上限
        public int DfMaxThresh = 254;

        // 删除文字块的二值化阈值下限
        public int DfMinThresh = 120;

        // 删除文字块的二值化阈值步长
        public int DfThreshStep = 1;

        //删除文字块的横向阈值上限
        public int DfMaxVo = 300;

        //删除文字块的横向阈值下限
        public int DfMinVo = 100;

        //删除文字块的横向阈值步长
        public int DfVoStep = 2;

        // 最小文字行数
        public int DfMinLCount = 3;

        // 最大文字行数
        public int DfMaxLCount = 6;

        // 纠偏的最低精度 airth
        public int DfAccuracy = 560;

        public double MinAngel = 0.01;

        /// <summary>
        /// Starts with a skip margin of 15 on every side in Percent mode and an ArgsDeskewRoate
        /// with its own defaults. A file that carries its own SkipMargin element replaces this
        /// object as a whole.
        /// </summary>
        public ActArgsDeskew()
        {
            SkipMargin = new SJMargin();
            SkipMargin.mode = SJMarginMode.Percent;
            SkipMargin.top = 15;
            SkipMargin.bottom = 15;
            SkipMargin.left = 15;
            SkipMargin.right = 15;
            ArgsRoate = new ArgsDeskewRoate();

        }
    }

    /// <summary>
    /// The unit of the four side values depends on mode. All four start at 0 and mode at Percent,
    /// the first SJMarginMode member, unless a constructor such as ActArgsDeskew's sets them.
    /// </summary>
    [System.Serializable]
    public class SJMargin
    {
        public SJMarginMode mode;
        public int top;
        public int bottom;
        public int left;
        public int right;
    }

    /// <summary>
    /// sizeMode defaults to KeepSize, the first RoateSizeMode member, and fillColor to white as a
    /// hex colour string.
    /// </summary>
    [System.Serializable]
    public class ArgsDeskewRoate
    {
        public RoateSizeMode sizeMode;

        public string fillColor = "#FFFFFF";
    }

    // 二维码剪裁配置
    [System.Serializable]
    public class ActArgsCrop
    {
        //裁切模式
        public CropMode CropMode;
        //边框处理模式
        public CropBorderMode BorderMode;

        /// <summary>
        /// Defaults to Percent, the first CalMode member. The Mm limits below start at 0, while the
        /// Percent limits carry values: 0.15 for top and bottom, 0.20 for left and right.
        /// </summary>
        public CalMode CalMode;

        public int TopMaxMm;
        public int BottomMaxMm;
        public int LeftMaxMm;
        public int RightMaxMm;


        /// <summary>
        /// Holds the manual, black-border and white-border crop settings. The constructor always
        /// creates it, so a new ActArgsCrop never has it null.
        /// </summary>
        public ActArgsCropNew ExtArgs;

        // 是否是白底黑字，也是标记测试图是否白进黑出的依赖特性之一
        public bool IsWhiteBG = true;

        public double TopMaxPercent = 0.15;
        public double BottomMaxPercent = 0.15;

        public double LeftMaxPercent = 0.20;

        public double RightMaxPercent = 0.20;

        // 白底黑字  判断内接切割白区域的Thresh
        public int WhiteBGInMaxRBThresh = 100;
        // 白底黑字  判断外接切割边缘的Thresh
        public int WhiteBGInMaxRWThresh = 250;
        // 白底黑字  外接切割边缘Mask修正方格X
        public double InMaxREdgeMaxX = 0.08;
        // 白底黑字  外接切割边缘Mask修正方格Y
        public double InMaxREdgeMaxY = 0.08;
        // 白底黑字  切割误差修正比例
        public double InMaxRCutMore = 0.005;
        // 白底黑字 取最大连续区域的开闭运算的Kernel大小
        public int InMaxRKsize = 11;

        // 黑底白字 判断外接切割边缘的Thresh
        public int BlackBGBMaxThresh = 50;
        // 黑底白字 外接切割计算边框纠偏的相对图像尺寸扩展值
        public double BlackBGOutMaxRExpandScale = 0.2;
        // 黑底白字 取最大连续区域的开闭运算的Gauss核大小
        public int BlackBGOutMaxRGKsize = 5;
        // 黑底白字 取最大连续区域的开闭运算的Erode核大小
        public int BlackBGOutMaxREKsize = 31;
        // 黑底白字 外接切割轮廓去除面积临界点
        public double BlackBGOutMaxRAThresh = 0.25;

        // 黑底白字 判断内接切割白区域的Thresh
        public int BlackBGInMaxRBThresh = 100;
        // 黑底白字 判断内接切割白区域的Thresh
        public int BlackBGInMaxRWThresh = 215;

        // 缩略图规格
        public double ByLScaleProc = 0.2;
        // 计算划横线阈值
        public int ByLBThresh = 10;
        // 计算划横线闭运算处理的ksize
        public int ByLCKsize = 5;
        // 计算划横线阈值 高斯平滑核
        public int ByLGKsize = 3;
        // Line查找的横向连接核
        public int ByLLKsize = 5;
        // Line查找经过的缩略倍数
        public int ByLLScale = 2;
        // 横线查找半径比例 
        public int ByLFindLen =150;
        // 横线半径扫描中的空隙桥接
        public int ByLFindGap = 3;
        // 查找横线的阈值
        public int ByLFindVo = 250;
        // 判断上边缘是否有横线的切割补偿比
        public double ByLCutMoreTop = 0.008;
        // 上下边缘扫描一致性计算表的分组空隙
        public int ByLScanDiffGroupGap = 2;
        // 上下边缘扫描一致性计算表的划分计算边缘区域大小
        public int ByLScanDiffZoneSize = 20;
        // 比较结果的阈值差
        public int ByLScanDfCThresh = 55;
        // 长度和噪点不满足条件的话，则出
        public int BySpliterKsizeW = 21;
        // 长度和噪点不满足条件的话，则出
        public int BySpliterKsizeH = 3;

        // 计算黑色有限不变区域的切割补偿比例
        public double BySpliterCutMore = 0.003;
        // 黑色区域分割精度中的划分计算边缘区域1
        public int BySpliterZoneSize1 = 2;
        // 黑色区域分割精度中的划分计算边缘区域2
        public int BySpliterZoneSize2 = 5;
        // 黑色区域分割精度中的划分计算边缘区域3
        public int BySpliterZoneSize3 = 10;
        // 区域黑白的判断阈值
        public int BySpliterCThresh = 80;
        // 黑色区域分割高斯校准核
        public int BySpliterGKsize = 5;
        // 二值化阈值Max
        public int BySpliterBThreshMax = 10;
        // 二值化阈值Min
        public int BySpliterBThreshMin = 1;
        // 区域黑白的判断阈值
        public int BySpliterStopScan = 25;

        // X_型的Kpoint检查核
        public int ByPointKsize = 11;
        // 高斯滤波Kpoint
        public int ByPointGKsize = 5;
        
        // 二值Kpoint化阈值Max
        public int ByPointBThreshMax = 1;

        // 二值Kpoint化阈值Min
        public int ByPointBThreshMin = 1;





        public ActArgsCrop()
        {
            ExtArgs = new ActArgsCropNew();
        }


    }

    /// <summary>
    /// Black and white auto-cropping start switched on and border filling off. The constructor
    /// creates all three argument objects, so none is null after construction or deep copy.
    /// </summary>
    [System.Serializable]
    public class ActArgsCropNew
    {
        // 线扫描3面时，在扫描边之外再固定切掉一定墨水比例的图像
        public bool CropBorderFillEnable;
        public ActArgsCropMan ManCropArgs;

        public bool CropBlackEnable=true;
        public ActArgsCropBlack AutoCropBlackArgs;

        public bool CropWhiteEnable=true;
        public ActArgsCropWhite AutoCropWhiteArgs;

        public ActArgsCropNew()
        {
            ManCropArgs = new ActArgsCropMan();
            AutoCropBlackArgs = new ActArgsCropBlack();
            AutoCropWhiteArgs = new ActArgsCropWhite();
        }

    }

    /// <summary>
    /// BorderMode starts at Clip rather than AutoCenter, the enum's first member. The separate
    /// AutoCenter flag starts true.
    /// </summary>
    [System.Serializable]
    public class ActArgsCropMan
    {
        // 更改填充的模式
        public CropFillMode FillMode;

        public CropBorderMode BorderMode = CropBorderMode.Clip;

        public bool AutoCenter = true;

        public ActArgsInPain InPain;

        /// <summary>
        /// Switches off PsInPain, which ActArgsInPain otherwise starts as true, for this
        /// manual-crop copy only; the black and white variants keep true.
        /// </summary>
        public ActArgsCropMan()
        {
            InPain = new ActArgsInPain();
            InPain.PsInPain = false;

        }
    }

    [System.Serializable]
    public class ActArgsCropBlack
    {
        //裁切模式
        public CropMode CropMode;

        // 更改填充的模式
        public CropFillMode FillMode;

        public CropBorderMode BorderMode = CropBorderMode.Clip;

        public bool AutoCenter = true;
        public ActArgsCropBorderDetect BorderDetect;

        public ActArgsInPain InPain;

        /// <summary>
        /// Tuned for dark borders: Black is true, and hue 0 to 180 with saturation 0 to 255 leave
        /// value 0 to 46 as the only narrow HSV bound. FillAreaThreshold is 1 here against 0.33 for
        /// white, and maxInsideGapPercent is 0.04 against 0.02. LowDiff and UpDiff keep their
        /// default of 5.
        /// </summary>
        public ActArgsCropBlack()
        {
            BorderDetect = new ActArgsCropBorderDetect();
            BorderDetect.Black = true;
            BorderDetect.hMin = 0;
            BorderDetect.hMax = 180;
            BorderDetect.sMin = 0;
            BorderDetect.sMax = 255;
            BorderDetect.vMin = 0;
            BorderDetect.vMax = 46;
            BorderDetect.FillAreaThreshold = 1;
            BorderDetect.Inside = true;
            BorderDetect.maxInsideGapPercent = 0.04;
            BorderDetect.DetectColor = "#505050"; // RGB 80 80 80

            InPain = new ActArgsInPain();



        }
    }

    [System.Serializable]
    public class ActArgsCropWhite
    {
        //裁切模式
        public CropMode CropMode;

        // 更改填充的模式
        public CropFillMode FillMode;

        public CropBorderMode BorderMode = CropBorderMode.Clip;

        public bool AutoCenter = true;

        public ActArgsCropBorderDetect BorderDetect;

        public ActArgsInPain InPain;

        /// <summary>
        /// Tuned for light borders: Black is false, saturation is limited to 0 to 6 and value to
        /// 240 to 255, and LowDiff and UpDiff widen from the default 5 to 25. BorderLimit is turned
        /// off here. CurvePoint is set only in this variant, so the black variant keeps a zero
        /// point.
        /// </summary>
        public ActArgsCropWhite()
        {
            BorderDetect = new ActArgsCropBorderDetect();
            BorderDetect.Black = false;
            BorderDetect.hMin = 0;
            BorderDetect.hMax = 180;
            BorderDetect.sMin = 0;
            BorderDetect.sMax = 6;
            BorderDetect.vMin = 240;
            BorderDetect.vMax = 255;
            BorderDetect.LowDiff = 25;
            BorderDetect.UpDiff = 25;
            BorderDetect.FillAreaThreshold = 0.33;
            BorderDetect.Inside = true;
            BorderDetect.maxInsideGapPercent = 0.02;
            BorderDetect.CurvePoint = new Point(211, 63);
            BorderDetect.DetectColor ="#D2D2E6"; // RGB 210 210 230
            BorderDetect.BorderLimit = false;


            InPain = new ActArgsInPain();
        }
    }

    /// <summary>
    /// Shared detection parameters for both border colours. The field defaults suit the black case,
    /// and ActArgsCropWhite's constructor overrides them. The constructor creates Margin with
    /// ActArgsCropMargin's limits.
    /// </summary>
    [System.Serializable]
    public class ActArgsCropBorderDetect
    {
        public ActArgsCropMargin Margin;
        public bool Black = true;

        /// <summary>
        /// The HSV bounds have no initializer, so they stay 0 until a constructor or a file sets
        /// them. Both crop variants' constructors set all six.
        /// </summary>
        public int hMin;
        public int hMax;
        public int sMin;
        public int sMax;
        public int vMin;
        public int vMax;

        // 在动态白色阈值模式下用到的扩展检查区域   
        public int ExpandBorder = 20;

        // 低阈值容差
        public int LowDiff = 5;

        // 高阈值容差
        public int UpDiff = 5;
        // 模糊Ksize
        public int BlurKsize = 51;
        // 最大获取数量
        public int MaxCorners = 10000;
        // 极限要求的指数，筛选角点的最小质量
        public double QualityLevel = 0.1;
        // 角点之间最小距离
        public int MinDistance = 20;
        // 计算邻域的宽和高
        public int BlockSize = 31;
        // 计算角点强度的特定的无基常数
        public double KParameter = 0.04;
        // 采用的值，小于这个的直接不采用
        public double FillAreaThreshold = 1;
        // 剪裁偏移量
        public int CropOffSet;
        // 曲线点
        public Point CurvePoint;
        // 必须的内接比例
        public bool Inside = true;

        // 最大内边缘像素和整体像素比
        public double maxInsideGapPercent =0.02;

        // 扫描剪裁的时候的像素色值
        public string DetectColor= "#000000";

        // 抗干扰核比例
        public double AntijamCKSize = 0.02;


        // 需要边界限制
        public bool BorderLimit=true;
        public ActArgsCropBorderDetect()
        {
            Margin = new ActArgsCropMargin();

        }
    }

    /// <summary>
    /// Unlike ActArgsCrop, where left and right start at 0.20, all four Percent limits here start
    /// at 0.15. The Mm limits start at 0 and CalMode at Percent.
    /// </summary>
    [System.Serializable]
    public class ActArgsCropMargin
    {
        public CalMode CalMode;


        public int TopMaxMm;
        public int BottomMaxMm;
        public int LeftMaxMm;
        public int RightMaxMm;

        public double TopMaxPercent = 0.15;
        public double BottomMaxPercent = 0.15;

        public double LeftMaxPercent = 0.15;

        public double RightMaxPercent = 0.15;


    }
    // 剪裁白边
    [System.Serializable]
    public class ActArgsCropBorderFill
    {
        /// <summary>
        /// No constructor sets these, so Dilate and ColorDiff start at 0 and ColorMode at
        /// Background, the first CropBorderFillMode member.
        /// </summary>
        public int Dilate;

        public CropBorderFillMode ColorMode;

        public int ColorDiff;

        public string FixColor = "#f3e2a7";
    }

    // 旋转
    [System.Serializable]
    public class ActArgsRoate
    {
        // 二值化的方式转换大二维码灰度为白色的阈值
        public int BThresh = 170;

        // 反旋转对接计算最小值
        public int scoreThresh = 50;

    }


    // 二维码拆分
    [System.Serializable]
    public class ActArgsSplit
    {

        // 二值化阈值
        public int WhiteTh = 180;
        // 中缝区域比例
        public double MiddleGapPercent = 0.05;

        // 滤波核
        public int GKsize = 3;
        // 开运算横边
        public int EKsizeWeith = 21;
        // 开运算竖边
        public int EKsizeHeight = 3;
        // 开闭运算二值阈值
        public int BThresh = 20;
        // 拆分精度
        public int ZoneSize = 2;
        // 抄与不抄的检查
        public int CDf = 3;

    }

    // 二维码合并
    [System.Serializable]
    public class ActArgsMerge
    {
        /// <summary>
        /// Defaults to LocalSURF, the first MergeMethod member. The three values below are plain
        /// field defaults with no constructor.
        /// </summary>
        public MergeMethod Method;

        public int HesThreshold = 2000;

        public double GoodPDisPercent = 0.4;

        public double GoodPCount = 20;
    }

    /// <summary>
    /// The constructor creates both nested objects. InPain keeps ActArgsInPain's PsInPain true
    /// here, unlike the manual crop settings.
    /// </summary>
    [System.Serializable]
    public class ActArgsNoHole
    {
        public ActArgsInPain InPain;
        public ActArgsHoleScan HoleScan;

        public ActArgsNoHole()
        {
            InPain = new ActArgsInPain();
            HoleScan = new ActArgsHoleScan();
        }
    }

    [System.Serializable]
    public class ActArgsHoleScan
    {
        
        /// <summary>
        /// Two separate ActArgsHoleBlob objects. BlobArgs keeps the class defaults, while the
        /// constructor retunes BigBlobArgs.
        /// </summary>
        public ActArgsHoleBlob BlobArgs;
        public ActArgsHoleBlob BigBlobArgs;

        /// <summary>
        /// Default value 5. HoleScanMeth gives each combined mode its own number rather than using
        /// bit flags.
        /// </summary>
        public HoleScanMeth Method = HoleScanMeth.BlobAndBigBlob;

        public int BThresh = 50;

        public double SidePercent = 0.2;

        public double MaxSize = 0.05;

        public double MinSize = 0.01;

        public double GrupGap = 0.02;

        public double AThresh = 0.25;

        // 分组后的启动阈值
        public int CBThresh = 170;
        // 分组后的启动
        public int CGKSize = 5;
        // 分组后的Close块块大小，越大，吃掉的洞超过多
        public int CCKSize = 31;
        // 分组后的去毛刺
        public int CEKSize = 15;

        // 未分组后的启动阈值
        public int OBThresh = 150;
        // 未分组后的启动
        public int OGKSize = 5;
        // 未分组后的去毛刺
        public int OEKSize = 15;

        /// <summary>
        /// BigBlobArgs differs from BlobArgs in six values. Its area runs 1500 to 8000 instead of
        /// 10 to 500, and MaxThresh is 100 instead of 180. MinInertiaRatio and MinRepeat are 0.8
        /// instead of 0.1 and 0.2, and MinDist is 100 instead of 20. Everything else matches.
        /// </summary>
        public ActArgsHoleScan()
        {
            BlobArgs = new ActArgsHoleBlob();
            BigBlobArgs = new ActArgsHoleBlob();
            BigBlobArgs.MinArea = 1500;
            BigBlobArgs.MaxArea = 8000;
            BigBlobArgs.MaxThresh = 100;
            BigBlobArgs.MinInertiaRatio = 0.8f;
            BigBlobArgs.MinRepeat = 0.8f;
            BigBlobArgs.MinDist = 100;
        }

    }

    /// <summary>
    /// Ranges come in Min/Max pairs, e.g. MinArea 10 to MaxArea 500 and MinThresh 50 to MaxThresh
    /// 180 with ThreshStep 10. Nothing in this class relates one pair to another.
    /// </summary>
    [System.Serializable]
    public class ActArgsHoleBlob
    {

        // 判断4点周围的洞是否是圆形，可以过滤边缘干扰
        public bool EnableCircule;

        // 洞检查的边缘
        public double SidePercent = 0.1;
        // 探索洞洞大小的最小值
        public int MinArea = 10;
        // 探索洞洞大小的最大值
        public int MaxArea = 500;
        // 采用这个核消除黑点的干扰
        public int GKSize = 3;
        // 探索洞的色值阈值梯度
        public int ThreshStep = 10;
        // 探索洞的色值阈值的最小值
        public int MinThresh = 50;
        // 探索洞的色值阈值的最大值
        public int MaxThresh = 180;
        // 探索洞的圆形度的最小值
        public float MinCircule = 0.5f;
        // 探索洞的圆形度的最大值
        public float MaxCircule = 1f;

        // 探索洞的凸度的可用开关
        public bool EnableConv = true;

        // 探索洞的凸度度的下限
        public float MinConv = 0.6f;
        // 探索洞的凸度的上限
        public float MaxConv = 1f;

        // 探索洞的惯性开关
        public bool EnableInertia = true;
        // 探索洞的惯性的高低比下限
        public float MinInertiaRatio = 0.1f;
        // 探索洞的惯性的高低比上限
        public float MaxInertiaRatio = 1f;

        // 两边要重复看到的次数，百分比计算
        public float MinRepeat = 0.2f;
        public int MinDist = 20;

        // 转成1_密度的色值
        public int CheckBThresh = 180;
        // 最终判断保留的平均值限制
        public float CheckAveThresh = 254;

        // 最终判断的区域扩展值
        public int CheckExtenSize = 20;

        // 最终判断的孔洞扩展值
        public int KpExtendSize = 10;
    }

    /// <summary>
    /// Starts with PsInPain true and FillMode InPain. ActArgsCropMan's constructor switches
    /// PsInPain off for its own copy.
    /// </summary>
    [System.Serializable]
    public class ActArgsInPain
    {
        // 是否在ps里面进行内容补充
        public bool PsInPain = true;
        // 内部补充的识别方式
        public CropFillMode FillMode = CropFillMode.InPain;
    }

    // 亮度和对比度
    [UnityEngine.SerializeField]
    public class ActArgsBC
    {
        public int bright ;
        public int contrast ;
        public ActArgsBC()
        {
            bright = 0;
            contrast = 0;
        }
    }

    // 黑白模式
    [UnityEngine.SerializeField]
    public class ActArgsBW
    {
        public BWMode bwMode;

        public int bwThresh;
        public ActArgsBW()
        {
            bwMode = BWMode.Gray;
            bwThresh = 127;
        }
    }

    // 曲线
    [UnityEngine.SerializeField]
    public class ActArgsCurves
    {
        /// <summary>
        /// One list for the combined channel and one per colour, all created empty. No channel is
        /// null after construction, and a deep copy keeps them as empty lists.
        /// </summary>
        public List<Point> rgbPoints;
        public List<Point> redPoints;
        public List<Point> greenPoints;
        public List<Point> bluePoints;

        public ActArgsCurves()
        {
            rgbPoints = new List<Point>();
            redPoints = new List<Point>();
            greenPoints = new List<Point>();
            bluePoints = new List<Point>();
        }
    }

    // 去除纸张纹理
    [UnityEngine.SerializeField]
    public class ActArgsNoBG
    {
        // 综合处理中使用到的综合参数
        // 白色检查的起始值
        public int changeCheckBegin;

        // 两个梯度的灰度差值
        public int changeCheckThresh;

        // 往前走的梯度的像素数目
        public int changePointOffset;

        // 输出的背景颜色
        public int changePointOutput;

        // 是否用颜色填充计算区域的缝隙
        public bool fillEnable;

        // 撑到计算纸张的灰度值
        public string fillColor;

        // 去除纸张缝隙的遮罩生成的阈值
        public int maskBinThresh;

        // 去除字符补充的深度变脸
        public int charDeep;

        // 最大计算缝隙的比例眼，用来去除一部分外部缝隙
        public float areaThresh;

        // 设置小于这个像素值的部分被抹平
        public int bgGrayThresh;

        /// <summary>
        /// Sets every field except charDeep, which stays 0. fillEnable starts false here, while
        /// ActArgsHD turns it on for its nested copy.
        /// </summary>
        public ActArgsNoBG()
        {
            changeCheckBegin = 180;
            changeCheckThresh = 12;
            changePointOffset = 20;
            changePointOutput = 250;
            fillEnable = false;
            fillColor = "#FEF6C5";
            maskBinThresh = 230;
            areaThresh = 0.1f;
            bgGrayThresh = 170;

        }
    }
    // 去穿孔
    [UnityEngine.SerializeField]
    public class ActArgsNoThrough
    {
        // 穿孔灰度
        public int highlight = 25;

        // 膨胀
        public int iterates = 1;

        public ActArgsNoThrough()
        {

        }
    }

    // 高清处理
    [UnityEngine.SerializeField]
    public class ActArgsHD
    {
        // 去除纸张纹理
        public ActArgsNoBG actArgsNoBG;
        // 去噪
        public bool noNoiseEnable;

        // 字符补充
        public bool charDeepenEnable;

        public int charIterates;

        // 去穿孔
        public bool noThroughEnable;

        public int noThroughIterates;
        /// <summary>
        /// Builds its own ActArgsNoBG with fillEnable on. It enables noNoiseEnable and
        /// charDeepenEnable with charIterates 3, where ActArgsCharDeepen defaults to 1.
        /// noThroughEnable stays off with noThroughIterates 1.
        /// </summary>
        public ActArgsHD()
        {
            actArgsNoBG = new ActArgsNoBG();
            actArgsNoBG.fillEnable = true;
            noNoiseEnable = true;
            charDeepenEnable = true;
            charIterates = 3;

            noThroughEnable = false;
            noThroughIterates = 1;
        }
    }
    // 去噪
    [UnityEngine.SerializeField]
    public class ActArgsNoNoise
    {
        // 去噪的算法
        public BlurAlgorithm blurAlgo;
        // 参数1
        public int blurValue1;
        // 参数2
        public int blurValue2;
        // 参数3
        public int blurValue3;

        /// <summary>
        /// Starts with MedianBlur, blurValue1 at 1 and the other two values at 0.
        /// </summary>
        public ActArgsNoNoise()
        {
            blurAlgo = BlurAlgorithm.MedianBlur;
            blurValue1 = 1;
            blurValue2 = 0;
            blurValue3 = 0;
        }
    }

    // 字符补充
    [UnityEngine.SerializeField]
    public class ActArgsCharDeepen
    {
        public CharDeepenMode mode ;
        public List<Point> rgbPoints;
        public List<Point> redPoints;
        public List<Point> greenPoints;
        public List<Point> bluePoints;
        public int charIterates = 1;

        /// <summary>
        /// mode starts at HightDiff, the first CharDeepenMode member. The four point lists start
        /// empty, as in ActArgsCurves.
        /// </summary>
        public ActArgsCharDeepen()
        {
            rgbPoints = new List<Point>();
            redPoints = new List<Point>();
            greenPoints = new List<Point>();
            bluePoints = new List<Point>();
        }
    }

    // 印章补充
    [UnityEngine.SerializeField]
    public class ActArgsSealDeepen
    {
        // 综合处理中使用到的综合参数
        // 白色检查的起始值
        public int changeCheckBegin;

        // 两个梯度的灰度差值
        public int changeCheckThresh;

        // 往前走的梯度的像素数目
        public int changePointOutput;

        /// <summary>
        /// Unlike ActArgsNoBG, this class has no changePointOffset field. It starts with
        /// changeCheckBegin 195 and changeCheckThresh 36, against ActArgsNoBG's 180 and 12.
        /// </summary>
        public ActArgsSealDeepen()
        {
            changeCheckBegin = 195;
            changeCheckThresh = 36;
            changePointOutput = 250;
        }
    }




    // 色阶
    [UnityEngine.SerializeField]
    [XmlInclude(typeof(ActArgsLevel))]
    public class ActArgsLevels
    {
        /// <summary>
        /// Each channel field gets its own ActArgsLevel in the constructor, so editing one channel
        /// never changes another.
        /// </summary>
        public ActArgsLevel rgbCtrlArgs;
        public ActArgsLevel rebCtrlArgs;
        public ActArgsLevel greenCtrlArgs;
        public ActArgsLevel blueCtrlArgs;

        public ActArgsLevels()
        {
            rgbCtrlArgs = new ActArgsLevel();
            rebCtrlArgs = new ActArgsLevel();
            greenCtrlArgs = new ActArgsLevel();
            blueCtrlArgs = new ActArgsLevel();

        }

    }

    [UnityEngine.SerializeField]
    public class ActArgsLevel
    {
        public int Shadow;
        public int EditMidValue;
        public float Midtones;
        public int Highlight;
        public int OutputShadow;
        public int OutputHighlight;

        /// <summary>
        /// Input runs from Shadow 0 to Highlight 255 and output from OutputShadow 0 to
        /// OutputHighlight 255, with Midtones at 1.0. EditMidValue starts at 100.
        /// </summary>
        public ActArgsLevel()
        {
            Shadow = 0;
            OutputShadow = 0;
            Highlight = 255;
            OutputHighlight = 255;
            Midtones = 1.0f;
            EditMidValue = 100;

        }
    }


    [UnityEngine.SerializeField]
    public class ActArgsReSize
    {
        public SizeMode sizeMode;
        public int dpi;
        public int widthMm;
        public int heightMm;
        public int widthPix;
        public int heightPix;

        /// <summary>
        /// Every size value starts at 0 with sizeMode LockPageSize, so a default step carries no
        /// dpi, millimetre or pixel size of its own.
        /// </summary>
        public ActArgsReSize()
        {
            sizeMode = SizeMode.LockPageSize;
            dpi = 0;
            widthMm = 0;
            heightMm = 0;
            widthPix = 0;
            heightPix = 0;
        }
    }


    // Gamma
    [UnityEngine.SerializeField]
    public class ActArgsGamma
    {
        public double Gamma = 0.45;
    }


    // 剪裁前的参数返回
    public class OutPreCropArgs
    {
        /// <summary>
        /// new Rect() leaves X, Y, Width and Height at 0. The class has no XmlInclude entry, so it
        /// cannot be serialized inside ActTypeArgs.args.
        /// </summary>
        public Rect rect;
        public OutPreCropArgs()
        {
            rect = new Rect();

        }
    }
    #endregion


    
}
