// Stand-in for Anti-Cheat Toolkit's obscured types: each holds its value as it is, with implicit
// conversions both ways and the value's own formatting.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>
    /// No tampering check is made on these values, whereas the library's obscured types can report
    /// changed memory to its ObscuredCheatingDetector.
    /// </summary>
    public struct ObscuredInt : IFormattable
    {
        readonly int value;

        ObscuredInt(int value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt(value);
        }

        public static implicit operator int(ObscuredInt obscured)
        {
            return obscured.value;
        }

        public override string ToString()
        {
            return value.ToString();
        }

        public string ToString(string format, IFormatProvider provider)
        {
            return value.ToString(format, provider);
        }
    }

    public struct ObscuredFloat : IFormattable
    {
        readonly float value;

        ObscuredFloat(float value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredFloat(float value)
        {
            return new ObscuredFloat(value);
        }

        public static implicit operator float(ObscuredFloat obscured)
        {
            return obscured.value;
        }

        public override string ToString()
        {
            return value.ToString();
        }

        public string ToString(string format, IFormatProvider provider)
        {
            return value.ToString(format, provider);
        }
    }

    public struct ObscuredDouble : IFormattable
    {
        readonly double value;

        ObscuredDouble(double value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredDouble(double value)
        {
            return new ObscuredDouble(value);
        }

        public static implicit operator double(ObscuredDouble obscured)
        {
            return obscured.value;
        }

        public override string ToString()
        {
            return value.ToString();
        }

        public string ToString(string format)
        {
            return value.ToString(format);
        }

        public string ToString(string format, IFormatProvider provider)
        {
            return value.ToString(format, provider);
        }
    }

    public struct ObscuredBool
    {
        readonly bool value;

        ObscuredBool(bool value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredBool(bool value)
        {
            return new ObscuredBool(value);
        }

        public static implicit operator bool(ObscuredBool obscured)
        {
            return obscured.value;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    public struct ObscuredString
    {
        readonly string value;

        ObscuredString(string value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredString(string value)
        {
            return new ObscuredString(value);
        }

        public static implicit operator string(ObscuredString obscured)
        {
            return obscured.value;
        }

        public override string ToString()
        {
            return value;
        }
    }
}
