/*
 * Declares an empty internal class with no members, so it holds no data.
 */
namespace CustomerPortal.Application.Shared.Dto
{
    class FileChunkDTO
    {
    }
}
