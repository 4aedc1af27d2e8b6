/// <summary>
/// Parameters that BoxingSceneParam.Get creates for the BoxingMainMenu scene.
/// </summary>
public class BoxingMainMenuParam : BoxingSceneParam
{
}
