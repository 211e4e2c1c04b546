// See the documentation for more details:
// https://docs.microsoft.com/en-us/dotnet/standard/serialization/controlling-xml-serialization-using-attributes

namespace XMLConf
{
    // 处理平台的全局配置变量
    [System.Serializable]
    public class RtGlobalArgs
    {

        // 版本号
        public string Ver;

        // 描述
        public string Desc;

        //  Photoshop安装路径
        public string PsInstallPath = "";

        // Photoshop接口方式
        public bool PsInterOp;

        // Photoshop界面显示
        public bool PsVisible;

        // 人手处理启动的处理配置文件路径
        public bool ActEanbeBeforeManRt;


        // 人手处理启动的处理配置文件
        public string ActPrfBeforeManRt = "";

        // 人手调整完毕启动的处理配置文件
        public bool ActEanbeAfterManRt;

        // 人手调整完毕启动的处理配置文件
        public string ActPrfAfterManRt = "";

        // 缩略图质量
        public int Quality = 80;

        // 以图搜图的图片数量
        public int MaxConFile = 2;

        //11/09/2020 添加了AfterselectCtrlMode参数 Go=0; Wait=1;
        // 选好图后的控制模式
        public AfterSelectCtrlMode SelectCtrlMode;
    }

}
