/*
 * Supplies byte, integer and raw-array reading and writing on one stream for the fpl accessors,
 * leaving strings, decimals, dates, colors and the version mark to each format subclass. Every
 * read throws EndOfStreamException when a Read call returns fewer bytes than asked for, so a
 * truncated file fails instead of yielding zeros.
 */
using System;
using System.Drawing;
using System.IO;

namespace BildfplBL.Serializers
{
	public abstract class FplStreamAccessorBase : IFplStreamAccessor
	{
		/// <summary>
		/// The accessor neither seeks nor disposes the stream, so reads and writes continue from
		/// the caller's position.
		/// </summary>
		protected readonly Stream _stream;

		protected FplStreamAccessorBase(Stream stream)
		{
			_stream = stream;
		}

		public byte ReadByte()
		{
			int value = _stream.ReadByte();
			if (value < 0)
			{
				throw new EndOfStreamException();
			}
			return (byte)value;
		}

		public Int16 ReadInt16()
		{
			byte[] bytes = new byte[2];
			if (_stream.Read(bytes, 0, 2) < 2)
			{
				throw new EndOfStreamException();
			}
			// BitConverter follows the platform byte order, the same one WriteInt16 and WriteInt32
			// use.
			return BitConverter.ToInt16(bytes, 0);
		}

		public Int32 ReadInt32()
		{
			byte[] bytes = new byte[4];
			if (_stream.Read(bytes, 0, 4) < 4)
			{
				throw new EndOfStreamException();
			}
			return BitConverter.ToInt32(bytes, 0);
		}

		public void Read(byte[] bytes)
		{
			if (_stream.Read(bytes, 0, bytes.Length) < bytes.Length)
			{
				throw new EndOfStreamException();
			}
		}

		public void Read(byte[] bytes, int offset, int count)
		{
			if (_stream.Read(bytes, offset, count) < count)
			{
				throw new EndOfStreamException();
			}
		}

		public void WriteByte(byte value)
		{
			_stream.WriteByte(value);
		}

		public void WriteByte(int value)
		{
			// Keeps only the low eight bits, so 300 is written as 44.
			_stream.WriteByte((byte)value);
		}

		public void WriteInt16(Int16 value)
		{
			_stream.Write(BitConverter.GetBytes(value), 0, 2);
		}

		public void WriteInt32(Int32 value)
		{
			_stream.Write(BitConverter.GetBytes(value), 0, 4);
		}

		public void Write(byte[] value)
		{
			if (value == null)
			{
				// A null array writes nothing.
				return;
			}
			_stream.Write(value, 0, value.Length);
		}

		public void Write(byte[] value, int offset, int count)
		{
			_stream.Write(value, offset, count);
		}


		public abstract string ReadString();
		public abstract decimal ReadDecimal();
		public abstract DateTime? ReadOADate();
		public abstract Color ReadColor();


		public abstract void WriteVersion();
		public abstract void WriteString(string value);
		public abstract void WriteDecimal(decimal value);
		public abstract void WriteOADate(DateTime? value);
		public abstract void WriteColor(Color value);

	}
}
