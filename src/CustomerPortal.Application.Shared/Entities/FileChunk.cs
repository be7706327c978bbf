/*
 * Holds one piece of a file: its name without path, a first-chunk flag, its offset and its bytes,
 * which the only constructor requires.
 */
namespace CustomerPortal.Application.Shared.Entities;
public class FileChunk
{
    public string FileNameNoPath { get; set; } = "";
    public bool FirstChunk;
    public FileChunk(byte[] data) => Data = data;
    public long Offset { get; set; }
    public byte[] Data { get; set; }
}
