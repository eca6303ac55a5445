// Stand-in for the maker's ZCore.Data card item: what a card shows (title, about text, cover image path).
namespace ZCore.Data;

public interface ICardItem
{
    string Title { get; }
    string About { get; }
    string ImagePath { get; }

    /// <summary>The cover's address on the given host: "https://host/media/x.png" for ImagePath "media/x.png".</summary>
    string GetImageUrlForHost(string host) => host.TrimEnd('/') + "/" + ImagePath.TrimStart('/');
}
