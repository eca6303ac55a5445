// Stand-in for the maker's IZ framework (IZ.Core.Api, IZ.Core.Data, IZ.Core.Api.Fragments), which
// can't be had: service contracts a client names (to keep them out of Zenject) but that nothing
// here provides.
namespace IZ.Core.Api
{
    public interface IServerConnection { }
    public interface IApiRequestFactory { }
}

namespace IZ.Core.Api.Fragments
{
    public interface IFragmentProvider { }
}

namespace IZ.Core.Data
{
    public interface IZDataRepository { }
}
