using System.IO;

namespace BildfplBL.Serializers
{
	public static class FplStreamAccessorFactory
	{
		/// <summary>
		/// Reads the version at the start of the stream and returns the accessor for it.
		/// </summary>
		public static IFplStreamAccessor CreateStreamAccessor(Stream stream)
		{
			var accessor = new FplStreamAccessor_v2(stream);
			short version = accessor.ReadInt16();
			if (version != 2)
				throw new InvalidDataException(string.Format("Unknown file version {0}.", version));
			return accessor;
		}
	}
}
