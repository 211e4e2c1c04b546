/*
 * Copies an object graph by reflection, so cached settings and handed-out objects share no mutable
 * parts. Null and value types, enums included, come back as they are. Arrays and generic types go
 * to the two helpers, and ICloneable objects use their own Clone. Any other class is rebuilt
 * through its parameterless constructor, with every instance field and every publicly settable
 * property copied recursively.
 */
using System;
using System.Collections;
using System.Reflection;

namespace XMLConf
{
    public static class ObjectExt
    {
        /// <summary> Perform deep copy on object. </summary>
        /// <param name="srcobj"> The object to copy. </param>
        /// <returns> The copy of the object. </returns>
        public static object DeepCopy(object srcobj)
        {
            if (srcobj == null)
                return null;
            Type typeSrc = srcobj.GetType();
            // A boxed struct such as a Point is returned as is. Storing it into a field copies the
            // value.
            if (typeSrc.IsValueType)
            { //值类型直接逐字拷贝
                return srcobj;
            }

            if (typeSrc.IsArray) //数组
            {
                return DeepCopyArray(srcobj as Array);
            }
            if (typeSrc.IsGenericType) //泛型集合
            {
                return DeepCopyGenericType(srcobj);
            }

            // Strings take this branch. String.Clone returns the same instance, and strings are
            // immutable.
            if (srcobj is ICloneable) //引用类型
            {
                return (srcobj as ICloneable).Clone();
            }

            // Needs a parameterless constructor. Its defaults, including any nested objects it
            // creates, are then overwritten field by field.
            object copyobj = Activator.CreateInstance(typeSrc); //创建对象实例
            BindingFlags bindFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic;
            foreach (MemberInfo member in typeSrc.GetMembers(bindFlags))
            {
                if (member.MemberType == MemberTypes.Field)
                {
                    FieldInfo fieldObj = member as FieldInfo;
                    object srcValue = fieldObj.GetValue(srcobj);
                    fieldObj.SetValue(copyobj, DeepCopy(srcValue));
                }
                else if (member.MemberType == MemberTypes.Property)
                {
                    PropertyInfo propertyInfo = member as PropertyInfo;
                    MethodInfo method = propertyInfo.GetSetMethod(false);
                    if (method != null)
                    {
                        object srcValue = propertyInfo.GetValue(srcobj, null);
                        propertyInfo.SetValue(copyobj, DeepCopy(srcValue), null);
                    }
                }
            }
            return copyobj;
        }

        /// <summary> Perform a deep copy on generic type object. </summary>
        /// <param name="srcGeneric"> Source object. </param>
        /// <returns> The copy of the object. </returns>
        private static object DeepCopyGenericType(object srcGeneric)
        {
            try
            {
                // A List<T> is copied into a new list of the same type, with each element
                // deep-copied in order, so an empty list comes back empty. A type that is not an
                // IList throws here and falls through to the dictionary attempt.
                IList srcList = srcGeneric as IList;
                IList copyObj = Activator.CreateInstance(srcList.GetType()) as IList;
                foreach (object obj in srcList)
                {
                    copyObj.Add(DeepCopy(obj));
                }

                return copyObj;
            }
            catch (Exception)
            {
                try
                {
                    // Dictionary values are deep-copied, and an empty dictionary comes back as a
                    // new empty dictionary.
                    IDictionary srcDictionary = srcGeneric as IDictionary;
                    if (srcDictionary.Count <= 0)
                        return Activator.CreateInstance(srcDictionary.GetType());

                    IDictionary copyObj = Activator.CreateInstance(srcDictionary.GetType()) as IDictionary;
                    foreach (object obj in srcDictionary.Keys)
                    {
                        copyObj[obj] = DeepCopy(srcDictionary[obj]);
                    }

                    return copyObj;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        /// <summary> Perform a deep copy on an array object. </summary>
        /// <param name="srcArray"> The array to copy. </param>
        /// <returns> The copy of the array. </returns>
        private static Array DeepCopyArray(Array srcArray)
        {
            // An empty array comes back as a new empty array. The copy's element type is the
            // array's own, so null or derived elements fit it.
            if (srcArray.Length == 0)
                return Array.CreateInstance(srcArray.GetType().GetElementType(), 0);
            var array = Array.CreateInstance(srcArray.GetType().GetElementType(), srcArray.Length);
            for (int i = 0; i < srcArray.Length; i++)
            {
                array.SetValue(DeepCopy(srcArray.GetValue(i)), i);
            }
            return array;
        }
    }
}
