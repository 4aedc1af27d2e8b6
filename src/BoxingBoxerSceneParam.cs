/// <summary>
/// Parameters that BoxingSceneParam.Get creates for any scene other than BoxingMainMenu.
/// </summary>
public class BoxingBoxerSceneParam : BoxingSceneParam
{
}
