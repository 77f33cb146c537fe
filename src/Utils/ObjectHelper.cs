/*
 * Copies serializable state from one object to another by reflection. It asks FormatterServices
 * for the serializable members of the source's runtime type, reads each field or property value
 * from the source, and writes all collected values into the target in one PopulateObjectMembers
 * call. A member whose read throws is left out of both lists, so the target keeps its existing
 * value for that member.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace AnalyzerInterface.Utils
{
    public class ObjectHelper
    {
        public static void InitializeSerializableMembers(object source, object target)
        {
            // Members are taken from the source's runtime type, not from the target's type.
            MemberInfo[] Members = FormatterServices.GetSerializableMembers(source.GetType());
            // The member and value lists grow in step and must stay index-aligned, because
            // PopulateObjectMembers pairs members[i] with data[i].
            List<MemberInfo> WritableMembers = new List<MemberInfo>(Members.Length);
            List<object> Data = new List<object>(Members.Length);
                foreach (MemberInfo mi in Members)
                {
                    if (mi.MemberType == MemberTypes.Field)
                    {
                        FieldInfo fi = mi as FieldInfo;
                        var type = fi.FieldType;
                        // If GetValue throws, neither Add runs, which keeps the two lists aligned.
                        try
                        {
                            if (type != null)
                            {
                                var f = fi.GetValue(source);
                                Data.Add(f);
                                WritableMembers.Add(fi);
                            }
                        }
                        catch (Exception)
                        {
                            // Skip
                        }
                    }
                    else if (mi.MemberType == MemberTypes.Property)
                    {

                        PropertyInfo pi = mi as PropertyInfo;
                        var type = pi.PropertyType;
                        // Same pattern as the field branch: the value and the member are added
                        // only after the read succeeds.
                        try
                        {
                            if (type != null)
                            {
                                var v = pi.GetValue(source, null);
                                Data.Add(v);
                                WritableMembers.Add(pi);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            // Writes every collected value in one call, in the same order the members were read.
            FormatterServices.PopulateObjectMembers(target, WritableMembers.ToArray(), Data.ToArray());
        }
    }
}
