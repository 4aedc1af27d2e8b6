/*
 * Empty interface that declares nothing its implementers must provide.
 */
namespace Jalrinor.Games
{
    public interface IGameInfo
    {
    }
}
