using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace AnalyzerInterface
{
    public static class Enums
    {
        #region Enum Helpers

        /// <summary>
        /// Returns the numeric sign value of an enumeration member
        /// </summary>
        public static int Sign(this Enum en)
        {
            // Gives -1, 0 or +1. Convert.ToInt32 throws OverflowException for enum values outside
            // the int range.
            return Math.Sign(Convert.ToInt32(en));
        }

        /// <summary>
        /// Sets or clears the flag bits: value 0101 with flag 0100 and set=false gives 0001. Only
        /// enums whose values fit in an int work.
        /// </summary>
        public static T SetFlag<T>(this T value, T flag, bool set)
            where T : struct, IConvertible
        {
            Type eType = typeof(T);
            if (!eType.IsEnum)
            {
                throw new ArgumentException("T must be of type System.Enum");
            }
            var intVal = Convert.ToInt32(value);
            var intFlag = Convert.ToInt32(flag);

            if (set)
            {
                intVal |= intFlag;
            }
            else
            {
                intVal &= ~intFlag;
            }
            return (T)Enum.ToObject(eType, intVal);
        }

        /// <summary>
        /// Extension method to get the Description description of an enumeration member member
        /// </summary>
        /// <remarks>Notice that we do not have a version that uses a type parameter: this is because we cannot constrain a type parameter to enum types</remarks>
        public static string GetDescription(this Enum en)
        {
            // A combined flags value or an undefined value has no single member, so ToString
            // yields "A, B" or a number, and that text is returned.
            MemberInfo[] memInfo = en.GetType().GetMember(en.ToString());
            if (null != memInfo && memInfo.Length > 0)
            {
                object[] attrs = memInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                if (null != attrs && attrs.Length > 0)
                    return ((System.ComponentModel.DescriptionAttribute)attrs[0]).Description;
            }

            return en.ToString();
        }

        /// <summary>
        /// A method to convert an enum type to a collection, usefull to populate combo boxes
        /// </summary>
        public static IEnumerable<T> EnumToList<T>()
        {
            var enumType = typeof(T);
            // Can't use type constraints on value types, so have to do check like this
            if (enumType.BaseType != typeof(System.Enum))
                throw new ArgumentException("T must be of type System.Enum");

            var array = Enum.GetValues(enumType);
            var list = new List<T>(array.Length);

            foreach (T val in array)
            {
                // GetValues yields one entry per declared name, so aliased values appear more than
                // once.
                list.Add((T)Enum.Parse(enumType, val.ToString()));
            }

            return list;
        }

        /// <summary>
        /// Parses a string value in an enum
        /// </summary>
        /// <remarks>
        /// Can't use type constraints on value types, so have to do check like this
        /// </remarks>
        public static T ParseEnum<T>(string value, T defaultValue) where T:struct, IConvertible
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }
            
            if (String.IsNullOrEmpty(value))
            {
                return defaultValue;
            }

            foreach (T val in Enum.GetValues(typeof(T)))
            {
                // Matches member names case-insensitively after trimming the input only; numeric
                // strings never match and yield the default.
                if (val.ToString().ToLower().Equals(value.Trim().ToLower()))
                {
                    return val;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// Parses a enum value based on its Description description
        /// </summary>
        /// <exception cref="ArgumentException">If a matching enum value is not found</exception>
        public static T ParseEnumByDesription<T>(string desc)
            where T : struct, IConvertible
        {
            // Exact, case-sensitive match on the description; the first member in value order
            // wins.
            foreach (T memVal in EnumToList<T>())
            {
                if (desc == (memVal as Enum).GetDescription())
                    return memVal;
            }

            throw new ArgumentException("Can't parse enum by description: " + desc); 
        }

        /// <summary>
        /// Long/Short and Buy/Sell each flip within their own pair; every other value gives NoSide.
        /// </summary>
        public static Side OppositeSide(this Side side)
        {
            switch (side)
            {
                case Side.Long:
                    return Side.Short;
                case Side.Buy:
                    return Side.Sell;
                case Side.Short:
                    return Side.Long;
                case Side.Sell:
                    return Side.Buy;
                default:
                    return Side.NoSide;
            }
        }

        /// <summary>
        /// For a Side argument this overload is chosen over Sign(Enum). Buy and Long give +1, Sell
        /// and Short give -1, everything else gives 0.
        /// </summary>
        public static int Sign(this Side side)
        {
            switch (side)
            {
                case Side.Buy:
                case Side.Long:
                    return +1;
                case Side.Short:
                case Side.Sell:
                    return -1;
                default:
                case Side.NoSide:
                    return 0;
            }
        }

        #endregion
    }
}
