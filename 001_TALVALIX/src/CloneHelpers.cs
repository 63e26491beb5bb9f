/*
 * Copies an object graph by binary-serializing it to a memory stream and reading it back, while
 * null and value-type inputs are returned unchanged.
 */
using System;

namespace TALVALIX;
public class CloneHelpers
{
	public CloneHelpers()
	{

	}
	public class DeepCloner
	{
		public static object DeepClone(object value)
		{
			if (value == null)
			{
				return null;
			}

			Type type = value.GetType();

			if (type.IsValueType)
			{
				return value;
			}
			using System.IO.MemoryStream memoryStream = new();
			var binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			binaryFormatter.Serialize(memoryStream, value);
			// Rewinds the stream, because Serialize leaves the position at its end.
			memoryStream.Position = 0L;
			return binaryFormatter.Deserialize(memoryStream);
		}
	}
}
