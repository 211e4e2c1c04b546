/*
 * Raw image payload: width, height, channel count, row step and pixel bytes in a list.
 * WebApiImageConvert builds a Mat from it and builds it back from a Mat.
 */
using System.Collections.Generic;

namespace WebCS
{
    public class WebApiImg
    {
        public int width;
        public int height;
        public int channels;
        /// <summary>
        /// Bytes per row; MatToWebImage fills it from Mat.Step().
        /// </summary>
        public int step;
        public List<byte> data;

        public WebApiImg(int width, int height, int channels, int step, List<byte> data)
        {
            this.width = width;
            this.height = height;
            this.channels = channels;
            this.step = step;
            this.data = data;
        }
    }
}
