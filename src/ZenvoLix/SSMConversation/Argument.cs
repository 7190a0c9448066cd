/*
 * Holds one command or response argument as text that never contains a comma, so that arrays of
 * arguments can be joined into comma-separated command strings. Numbers are formatted with the
 * invariant culture, and values are parsed back only when asked for. IsType and ToType choose a
 * check or conversion from a runtime Type, and ArgumentsExt.TypeMatch uses IsType to test a whole
 * argument array against an expected list of types.
 */
using System;
using System.Globalization;
using System.Linq;

namespace ZenvoLix.SSMConversation
{
    /// <summary>
    /// An argument to a command, or an inbound response argument
    /// </summary>
    public struct Argument
    {
        private readonly string Str;

        public Argument(string s)
        {
            // The comma is the separator in PackedString, so a comma inside a value would split it
            // into two arguments once packed.
            if (s.Contains(","))
                throw new ArgumentException();
            Str = s;
        }

        public Argument(int i)
        {
            Str = i.ToString(CultureInfo.InvariantCulture);
        }

        public Argument(long l)
        {
            Str = l.ToString(CultureInfo.InvariantCulture);
        }

        public Argument(double d)
        {
            // The invariant culture keeps '.' as the decimal separator, so numbers cannot bring in
            // a comma; "g" may produce an exponent such as 1E+20, which NumberStyles.Float parses
            // back.
            Str = d.ToString("g", CultureInfo.InvariantCulture);
        }

        public static implicit operator Argument(string s)
        {
            return new Argument(s);
        }

        public static implicit operator Argument(int i)
        {
            return new Argument(i);
        }

        public static implicit operator Argument(long l)
        {
            return new Argument(l);
        }

        public static implicit operator Argument(double d)
        {
            return new Argument(d);
        }

        public bool IsType(Type type)
        {
            if (type == typeof(string)) return IsString();
            if (type == typeof(int)) return IsInteger();
            if (type == typeof(long)) return IsLong();
            if (type == typeof(double)) return IsDouble();
            // Accepts an enum only for an integer value that is a defined member, so "3" fails
            // unless 3 is defined; Enum.IsDefined rejects an int when the enum's underlying type
            // is not int.
            if (type.IsEnum)
                return IsInteger() && Enum.IsDefined(type, ToInteger());
            // Types with no branch above, such as bool or float, never match.
            return false;
        }

        public bool IsString()
        {
            return true;
        }

        public bool IsInteger()
        {
            // "12" passes; "1.5" fails here but passes IsDouble; "3000000000" fails here but
            // passes IsLong.
            return int.TryParse(Str, NumberStyles.Integer, CultureInfo.InvariantCulture, out _);
        }

        public bool IsLong()
        {
            return long.TryParse(Str, NumberStyles.Integer, CultureInfo.InvariantCulture, out _);
        }

        public bool IsDouble()
        {
            return double.TryParse(Str, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
        }

        public bool IsEnum<TEnum>() where TEnum : struct, IConvertible
        {
            // The generic constraint cannot limit TEnum to enums, so this is checked at run time.
            if (!typeof(TEnum).IsEnum)
                throw new ArgumentException("");

            if (!IsInteger())
                return false;

            var i = ToInteger();

            return Enum.IsDefined(typeof(TEnum), i);
        }

        public object ToType(Type type)
        {
            if (type == typeof(string)) return ToString();
            if (type == typeof(int)) return ToInteger();
            if (type == typeof(long)) return ToLong();
            if (type == typeof(double)) return ToDouble();
            if (type.IsEnum)
                return Enum.ToObject(type, ToInteger());
            // Unsupported types throw rather than return null, so callers should check IsType with
            // the same type first.
            throw new FormatException();
        }

        public override string ToString() => Str;

        /// <summary>
        /// Throws when the text is not an integer in range; use IsInteger first.
        /// </summary>
        public int ToInteger() => int.Parse(Str, NumberStyles.Integer, CultureInfo.InvariantCulture);

        public long ToLong() => long.Parse(Str, NumberStyles.Integer, CultureInfo.InvariantCulture);

        public double ToDouble() => double.Parse(Str, NumberStyles.Float, CultureInfo.InvariantCulture);

        public TEnum ToEnum<TEnum>() where TEnum : struct, IConvertible
        {
            return (TEnum) Enum.ToObject(typeof(TEnum), ToInteger());
        }
    }

    internal static class ArgumentsExt
    {
        /// <summary>
        /// Pairs arguments and types by position and needs equal lengths: ["5","abc"] matches (int,
        /// string) but not (string, int), and two empty arrays match.
        /// </summary>
        public static bool TypeMatch(this Argument[] args, params Type[] types)
        {
            if (args.Length != types.Length)
                return false;

            return args.Zip(types, (a, t) => a.IsType(t)).All(i => i);
        }

        public static string PackedString(this Argument[] args)
        {
            var argStrings = args.Select(a => a.ToString());
            // For arguments 5, "x" and 1.5 this gives "5,x,1.5"; an empty array gives "".
            return string.Join(",", argStrings);
        }
    }
}
