/// <summary>
/// 大桌服务: the big desk of level 4, a view holding the torn-page puzzle.
/// </summary>
public class BigDeskService_passTwo : ViewWindowService
{
    public ResidualPageService residualPageService;

    protected override void OpenInit()
    {
        residualPageService.init(PassTwoService.instance.data);
    }
}
