// Stand-in for the maker's IZ framework (IZ.Core.Api), which can't be had: a file sent with a
// request: its name, bytes and content type.
namespace IZ.Core.Api;

public interface IFileUpload
{
    string Name { get; }
    byte[] Contents { get; }
    string ContentType { get; }
}

public record FileUploadArg(string Name, byte[] Contents, string ContentType) : IFileUpload;
