using System;
using System.Drawing;

namespace BildfplBL.Serializers
{
	/// <summary>
	/// Reads the fields of one version of the .fpl format.
	/// </summary>
	public interface IFplStreamAccessor
	{
		byte ReadByte();
		Int32 ReadInt32();
		string ReadString();
		decimal ReadDecimal();
		DateTime? ReadOADate();
		Color ReadColor();
	}
}
