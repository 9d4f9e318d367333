/// <summary>
/// 书房关卡 (level 4)
/// </summary>
public class PassTwoService : PassService<PassTwoService, PassTwoData>
{
    public BookcaseService bookcaseService;
}
