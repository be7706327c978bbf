/*
 * Mutable holder of two integers, W and H, with no validation.
 */
#nullable enable
namespace CustomerPortal.Application.Shared.Extensions;

public class ImageDimensions
{
    public int W { get; set; }
    public int H { get; set; }
}
