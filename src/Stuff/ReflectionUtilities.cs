using System.Collections.Generic;
using System.Reflection;

namespace Stuff
{
    public static class ReflectionUtilities
    {
        /// <summary>
        /// The values of the owner's instance fields of type TField, public or not, declared in
        /// the owner's class or its bases of the same assembly.
        /// </summary>
        public static List<TField> CollectAllFields<TField, TOwner>(TOwner owner)
        {
            List<TField> values = new List<TField>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (System.Type type = owner.GetType(); type != null && type.Assembly == typeof(TOwner).Assembly; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(flags))
                {
                    if (field.FieldType == typeof(TField))
                    {
                        values.Add((TField)field.GetValue(owner));
                    }
                }
            }
            return values;
        }
    }
}
