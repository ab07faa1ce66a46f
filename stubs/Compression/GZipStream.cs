// Stand-in for the Unity.IO.Compression asset (a GZip port for Unity, which can't be had here):
// GZipStream hands on to System.IO.Compression.GZipStream. Declaring Unity.IO.Compression also
// makes the namespace Unity exist for `using Unity;`.
using System.IO;

namespace Unity.IO.Compression
{
    public enum CompressionMode
    {
        Decompress,
        Compress
    }

    public class GZipStream : System.IO.Compression.GZipStream
    {
        public GZipStream(Stream stream, CompressionMode mode)
            : base(stream, mode == CompressionMode.Compress ? System.IO.Compression.CompressionMode.Compress : System.IO.Compression.CompressionMode.Decompress)
        {
        }
    }
}
