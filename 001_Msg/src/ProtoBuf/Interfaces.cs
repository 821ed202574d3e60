/*
 * Declares the extension-data contract: a message supplies an extension object that offers paired
 * append and query streams.
 */
using System.IO;

namespace ProtoBuf
{
	public interface IExtensible
	{
		IExtension GetExtensionObject(bool createIfMissing);
	}

	public interface IExtension
	{
		Stream BeginAppend();
		void EndAppend(Stream stream, bool commit);
		Stream BeginQuery();
		void EndQuery(Stream stream);
		int GetLength();
	}
}
