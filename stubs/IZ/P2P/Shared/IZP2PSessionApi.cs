// Stand-in for the maker's peer-to-peer session contract (IZ.P2P.Shared), which can't be had: the
// server-side session calls a P2P client makes (its session, members and the messages between them).
namespace IZ.P2P.Shared;

public interface IZP2PSessionApi<TSession, TMessage, TMember>
{
}
