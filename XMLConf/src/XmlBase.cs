/*
 * Reads and writes objects as XML with XmlSerializer under one static ReaderWriterLockSlim shared
 * by every path. Loads can overlap with each other, but a save excludes all loads and other saves,
 * whichever files they touch.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Xml.Serialization;

namespace XMLConf
{
    public class XmlBase
    {
        private static ReaderWriterLockSlim _rw = new ReaderWriterLockSlim();
        // XmlSerializer reuses its generated code only for its plain constructor. One serializer per
        // type and root name is kept here, so repeated loads and saves generate no new assemblies.
        private static ConcurrentDictionary<(Type, string), XmlSerializer> _rootSerializers = new ConcurrentDictionary<(Type, string), XmlSerializer>();
        private static XmlSerializer RootSerializer(Type type, string xmlRootName)
        {
            return _rootSerializers.GetOrAdd((type, xmlRootName), key => new XmlSerializer(key.Item1, new XmlRootAttribute(key.Item2)));
        }
        /// <summary>
        /// 序列化操作——保存成XML文件，目标对象targetObjct，targetType是指定的序列化类型（继承自序列化类型）
        /// </summary>
        /// <param name="savePath"></param>
        /// <param name="targetObjcet"></param>
        /// <param name="targetType"></param>
        public static void SaveXml(string savePath, object targetObjcet,Type targetType, string xmlRootName)
        {
            try
            {
                _rw.EnterWriteLock();
                // An empty path or a null object writes nothing, but the lock is still taken and
                // released. A null targetType falls back to the object's own type.
                if (!string.IsNullOrEmpty(savePath) && targetObjcet!=null)
                {
                    targetType = targetType ??targetObjcet.GetType();
                    // A StreamWriter opened with only a path replaces any existing file.
                    using (StreamWriter sw = new StreamWriter(savePath))
                    {
                        
                        XmlSerializer xml = string.IsNullOrEmpty(xmlRootName) ? new XmlSerializer(targetType) : RootSerializer(targetType, xmlRootName);
                        xml.Serialize(sw, targetObjcet);
                    }
                }
            }
            finally
            {
                _rw.ExitWriteLock();
            }
        }
        /// <summary>
        /// XML文件反序列化——反序化成对应的类，类似：
        /// ConfigInfo info= XmlBase.LoadXml《ConfigInfo》(str)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="loadPath"></param>
        /// <returns></returns>
        public static T LoadXml<T>(string loadPath)
        {
            try
            {
                _rw.EnterReadLock();
                // A missing file yields default(T), which is null for these classes, instead of
                // throwing. The root element must be named root, so files saved under another root
                // name fail to load.
                if (!File.Exists(loadPath))
                {
                    return default(T);
                }
                using (StreamReader sr = new StreamReader(loadPath))
                {
                    XmlSerializer xml = RootSerializer(typeof(T), "root");
                    return (T)xml.Deserialize(sr);
                }
            }
            finally
            {
                _rw.ExitReadLock();

            }
        }
    }
}
