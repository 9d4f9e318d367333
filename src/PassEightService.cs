/// <summary>
/// 第8关
/// </summary>
public class PassEightService : PassService<PassEightService, PassData>
{
}
