/// <summary>
/// 第5关
/// </summary>
public class PassFiveService : PassService<PassFiveService, PassData>
{
}
