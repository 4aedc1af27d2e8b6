/*
 * Empty class whose instances SceneManager stores per scene name.
 */
namespace Jalrinor.Scenes
{
    public class SceneParam
    {
    }
}
