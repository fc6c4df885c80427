/*
 * Makes a deep copy of an object graph by reflection. Each reachable object is shallow-cloned, and
 * then its reference-holding fields and array slots are replaced by copies. A map keyed by
 * reference keeps shared and cyclic references shared in the copy.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace pl.com.lanvilia.merp.ui.helper
{
    public static class DeepCopy
    {
        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        public static T Clone<T>(T source)
        {
            // The map compares keys by reference, so two equal but distinct objects each get their
            // own copy.
            return (T)Copy(source, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
        }

        static object Copy(object source, Dictionary<object, object> copied)
        {
            if (source == null || source is string || source.GetType().IsPrimitive || source.GetType().IsEnum)
                return source;
            if (source is JToken)
                return ((JToken)source).DeepClone();
            object copy;
            if (copied.TryGetValue(source, out copy))
                return copy;

            copy = memberwiseClone.Invoke(source, null);
            // The copy is registered before its children are copied, so an object that points back
            // to itself gets a copy that points to that copy, not an endless recursion.
            copied[source] = copy;
            if (copy is Array)
            {
                var array = (Array)copy;
                for (int i = 0; i < array.Length; i++)
                    array.SetValue(Copy(array.GetValue(i), copied), i);
                return copy;
            }
            // Fields are read per declared type up the base chain, because the private fields of
            // base classes are not returned when asking the derived type.
            for (var type = source.GetType(); type != null; type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.FieldType.IsPrimitive)
                        field.SetValue(copy, Copy(field.GetValue(source), copied));
            return copy;
        }
    }
}
