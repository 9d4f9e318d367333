/// <summary>
/// 第1关
/// </summary>
public class PassOneService : PassService<PassOneService, PassData>
{
}
