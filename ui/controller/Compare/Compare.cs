/*
 * Computes what changed between two objects of the same type by reflecting over their instance
 * fields and returning only the modified parts. IterateClass and IterateSimpleType produce a list
 * of changed field and new value pairs, and CreateObject turns a nested list back into an
 * instance. IterateFields instead builds a sparse copy of the modified object: the id is always
 * kept, changed fields are filled in, and the rest are left at their defaults. Nested classes are
 * handled by recursion, and lists go to CompareList, which pairs items by their id field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Reflection;
using pl.com.lanvilia.merp.domain.model.core;
using pl.com.lanvilia.merp.ui.controller.crm;
using pl.com.lanvilia.merp.ui.helper;

namespace pl.com.lanvilia.merp.ui.controller.Compare
{
    public static class Compare
    {
        /// <summary>
        /// Returns null if either side is null. Fields are read from the original's runtime type,
        /// so the modified object must have the same fields. An unchanged object gives an empty
        /// list, not null.
        /// </summary>
        public static List<Tuple<FieldInfo, object>> IterateClass(object original, object modified)
        {
            if (original == null || modified == null)
            {
                return null;
            }
            var fiArray = original.GetType().GetFields(BindingFlags.Instance |
                           BindingFlags.Public |
                           BindingFlags.NonPublic);

            var primitives = fiArray.Where(t => t.FieldType.IsValueType || t.FieldType == typeof(string)).ToList();
            // Lists and arrays are excluded here, and interface-typed fields are not classes, so
            // neither is compared at all.
            var classes = fiArray.Where(t => t.FieldType.IsClass && t.FieldType != typeof(string) && !typeof(IList).IsAssignableFrom(t.FieldType)).ToList();
            var primitivesList = primitives.Select(fi => IterateSimpleType(fi, fi.GetValue(original), fi.GetValue(modified)))
                .Where(t => t != null)
                .ToList();
            // Each nested class is compared recursively. A nested object with no changes is
            // dropped. One with changes is rebuilt as a fresh instance that holds only its changed
            // fields.
            var classesList = classes.Select(fi => new {fi, result = IterateClass(fi.GetValue(original), fi.GetValue(modified))})
                .Select(t => t.result == null || !t.result.Any()
                    ? null
                    : new Tuple<FieldInfo, object>(t.fi, CreateObject(t.result, t.fi.FieldType)))
                .Where(t => t!=null)
                .ToList();
            primitivesList.AddRange(classesList);

            return primitivesList;
        }

        public static object CreateObject(List<Tuple<FieldInfo, object>> tuples, Type type)
        {
            // The type needs a parameterless constructor. Fields not present in the tuples keep
            // their default values.
            var newObject = Activator.CreateInstance(type);
            tuples.ForEach(t =>  t.Item1.SetValue(newObject, t.Item2));
            return newObject;
        }

        public static Tuple<FieldInfo, object> IterateSimpleType(FieldInfo fieldInfo, object original, object modified)
        {
            // The static Equals handles nulls and compares boxed values by value, so a boxed 5
            // against a boxed 5 gives null (no change).
            if (Equals(original, modified))
                return null;
            return new Tuple<FieldInfo, object>(fieldInfo, modified);
        }

        public static object IterateFields(object original, object modified)
        {
            // A null on either side counts as a full replacement by the modified value, which may
            // itself be null.
            if (original == null || modified == null)
                return modified;
           var fiArray = original.GetType().GetFields(BindingFlags.Instance |
                           BindingFlags.Public |
                           BindingFlags.NonPublic);

            // Reference types get a new empty instance to collect differences. Value types and
            // strings are used as they are.
            var newObject = modified.GetType().IsClass && !(modified is string)
                ? modified.GetType().GetConstructor(new Type[] {}).Invoke(new object[] {})
                : modified;

            // A boxed nullable is boxed as its underlying value, so these checks also match plain
            // bool, BigInteger, int and long values. For these, the value is returned only when it
            // differs.
            if (newObject is Nullable<bool> ||
                newObject is Nullable<BigInteger>||
                newObject is Nullable<int> ||
                newObject is Nullable<long> ||
                newObject is String)
                return !Equals(original, modified) ? modified : null;
            // These types count as changed only when their id differs. Their other fields are
            // ignored.
            if (newObject is Helper.AlgebraicSum)
                return ((Helper.AlgebraicSum)original).id != ((Helper.AlgebraicSum)modified).id ? modified : null;
            if (newObject is Helper.AlgebraicProduct)
                return ((Helper.AlgebraicProduct) original).id != ((Helper.AlgebraicProduct) modified).id ? modified : null;
            
            for (var i = 0; i < fiArray.Count(); i++)
            {
                    
                // The id is copied whether or not it changed, so that the sparse result can still
                // be matched to its record.
                if (CutName(fiArray[i].Name) == "id")
                {
                    if(fiArray[i].GetValue(modified) != null)
                        fiArray[i].SetValue(newObject, fiArray[i].GetValue(modified));
                }
                // Reference-type fields that are not lists are compared with Equals. Unless the
                // type overrides Equals, two distinct instances count as different, so the field
                // is compared again by recursion.
                if (!Equals(fiArray[i].GetValue(original), fiArray[i].GetValue(modified)))
                {
                    if (fiArray[i].FieldType.IsValueType)
                        fiArray[i].SetValue(newObject, fiArray[i].GetValue(modified));
                    else if (
                        CheckComplexType(fiArray[i].GetValue(modified)) ||
                        fiArray[i].FieldType.IsClass && !(fiArray[i].GetValue(modified) is IList))
                        fiArray[i].SetValue(newObject,
                                            IterateFields(fiArray[i].GetValue(original), fiArray[i].GetValue(modified)));
                    else if (fiArray[i].GetValue(modified) is IList)
                    {
                        var original1 = fiArray[i].GetValue(original);
                        var modified1 = fiArray[i].GetValue(modified);
                        // Address lists are passed through the CRM helper before they are
                        // compared. The casts expect both sides to be address lists.
                        if (original1 is List<CoreAddress> || modified1 is List<CoreAddress>)
                        {
                            ICrmHelper helper = new CrmHelper();
                            original1 = helper.DeserializeCoreAddresses((List<CoreAddress>)original1);
                            modified1 = helper.DeserializeCoreAddresses((List<CoreAddress>)modified1);
                        }
                        fiArray[i].SetValue(newObject,
                                            CompareList((IList)original1,
                                                        (IList)modified1));
                    }
                }
            }
            return newObject;
        }

        static bool IsNullableType(Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition().Equals(typeof(Nullable<>));
        }

        static bool CheckComplexType(object obj)
        {
            return obj is Nullable<bool> ||
                obj is Nullable<BigInteger>||
                obj is Nullable<int> ||
                obj is Nullable<long> ||
                obj is Helper.AlgebraicSum||
                obj is Helper.AlgebraicProduct;
        }

        /// <summary>
        /// Turns an auto-property backing field name into its property name. For example,
        /// "&lt;id&gt;k__BackingField" loses the first character and everything from '&gt;' onward,
        /// which leaves "id". A name without '&gt;' is returned unchanged.
        /// </summary>
        static string CutName(string name)
        {
            if (name.IndexOf('>') < 0)
                return name;
            name = name.Substring(1);
            name = name.Substring(0, name.IndexOf('>'));
            return name;
        }

        public static IList CompareList(IList original, IList modified)
        {
            // The element type is taken from the first original item, or from the first modified
            // item if the original list is empty.
            Type type = null;
            var fiArray = new FieldInfo[] {};
            if (original.Count > 0)
            {
                fiArray = original[0].GetType().GetFields(BindingFlags.Instance |
                                               BindingFlags.Public |
                                                 BindingFlags.NonPublic);
                type = original[0].GetType();
            }
            else if (modified.Count >0 )
            {
                fiArray = modified[0].GetType().GetFields(BindingFlags.Instance |
                                              BindingFlags.Public |
                                                 BindingFlags.NonPublic);
                type = modified[0].GetType();
            }
            // If both lists are empty, or the element type has no fields, the modified list itself
            // is cleared and returned.
            if (fiArray.Any())
            {
                var typeT = typeof(List<>).MakeGenericType(new[] { type });
                IList l = Activator.CreateInstance(typeT) as IList;
                // Example: original [{id 1, name A}, {id 2}] and modified [{id 1, name B}, {id 3}]
                // give [the diff of id 1 holding name B, the whole id 3 item]. The original id 2
                // item does not appear, and an original with a duplicate id adds the same item
                // more than once.
                for (var m = 0; m < modified.Count; m++)
                {
                    var add = false;
                    for (var o = 0; o < original.Count; o++)
                        foreach (var fi in fiArray)
                            if (CutName(fi.Name) == "id")
                                if (Equals(fi.GetValue(original[o]), fi.GetValue(modified[m])))
                                {
                                    l.Add(IterateFields(original[o], modified[m]));
                                    add = true;
                                }
                    // An item whose id matches no original item is treated as new and added whole.
                    if (!add)
                        l.Add(modified[m]);
                }
                return l;
            }
            modified.Clear();
            return modified;
        }
    }
}
