/*
 * Exposes a stored data file as the implementing type's cover image.
 */
namespace Veldetro.Core.Files;

public interface IMightHaveCoverImageFile
{
    DataFile CoverImageFile { get; }
}
