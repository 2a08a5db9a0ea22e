using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using alleNor.CommonBL.Utilities;

namespace BildfplBL.Serializers
{
	public class FplStreamAccessor_v2 : FplStreamAccessorBase
	{
		public FplStreamAccessor_v2(Stream stream) : base(stream)
		{
		}

		public override string ReadString()
		{
			// The length is written as Int16 and read back as unsigned, so strings may be up to
			// 65535 bytes. For example, 40000 travels as -25536.
			UInt16 length = (UInt16)ReadInt16();
			byte[] bytes = new byte[length];
			Read(bytes, 0, length);
			return Encoding.UTF8.GetString(bytes, 0, length);
		}

		public override Decimal ReadDecimal()
		{
			// Reads the integer part as Int32 and the fraction digits as UInt16, then parses them
			// joined by '.'. From 10000 on, the last four digits are the fraction with its leading
			// zeros (trailing ones dropped), and from 20000 on the value lies between -1 and 0.
			int integer = ReadInt32();
			UInt16 fraction = (UInt16)ReadInt16();
			return decimal.Parse((fraction >= 20000 ? "-" : "") + integer + "." + (fraction >= 10000 ? (fraction % 10000).ToString("0000").TrimEnd('0') : fraction.ToString()), CultureInfo.InvariantCulture);
		}

		public override DateTime? ReadOADate()
		{
			byte[] value = new byte[8];
			if (_stream.Read(value, 0, 8) < 8)
			{
				throw new EndOfStreamException();
			}
			double val = BitConverter.ToDouble(value, 0);
			// A negative value marks a missing time. The writer uses -1 for null.
			return val < 0 ? (DateTime?)null : DateTime.FromOADate(val);
		}

		public override Color ReadColor()
		{
			var r = ReadByte();
			var g = ReadByte();
			var b = ReadByte();
			// Alpha is stored inverted, so a stored 0 means fully opaque (255).
			var a = (byte)~ReadByte();
			return Color.FromArgb(a, r, g, b);
		}

		public override void WriteString(string value)
		{
			if (value == null)
			{
				value = "";
			}
			byte[] data = Encoding.UTF8.GetBytes(value);
			// UTF-8 data longer than 65535 bytes is cut to that length.
			int length = Math.Min(data.Length, ushort.MaxValue);
			WriteInt16((short)length);
			_stream.Write(data, 0, length);
		}

		public override void WriteDecimal(Decimal value)
		{
			string[] splitted = value.ToString(CultureInfo.InvariantCulture).Split('.');
			WriteInt32(int.Parse(splitted[0]));
			// Only the first four fraction digits are kept, so 1.23456 is written as 1 and 2345. A fraction
			// with leading zeros is written as 10000 plus its four digits (1.05 as 1 and 10500), and
			// one of a value between -1 and 0, whose integer part keeps no sign, as 20000 plus them.
			string digits = splitted.Length == 1 ? "0" : splitted[1].Length > 4 ? splitted[1].Substring(0, 4) : splitted[1];
			uint number = uint.Parse(digits);
			if ((splitted[0] == "-0" || digits[0] == '0') && number > 0)
				number = (splitted[0] == "-0" ? 20000u : 10000u) + uint.Parse(digits.PadRight(4, '0'));
			WriteInt16((Int16)number);
		}

		public override void WriteOADate(DateTime? value)
		{
			double dateValue = value == null ? -1 : value.Value.ToOADate();
			_stream.Write(BitConverter.GetBytes(dateValue), 0, 8);
		}

		public override void WriteColor(Color value)
		{
			_stream.WriteByte(value.R);
			_stream.WriteByte(value.G);
			_stream.WriteByte(value.B);
			_stream.WriteByte((byte)~value.A);
		}

		public override void WriteVersion()
		{
			// Serialize writes this as the first field, before the train count.
			WriteInt16(2);
		}
	}
}
