using System.IO;

namespace A
{
    internal static class ResourceStream
    {
        // The resources AssemblyResolver reads are hidden ones; their bytes pass through unchanged.
        public static byte[] Read(long key, Stream stream)
        {
            MemoryStream memory = new MemoryStream();
            stream.CopyTo(memory);
            return memory.ToArray();
        }
    }
}
