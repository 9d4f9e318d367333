/// <summary>
/// 第2关
/// </summary>
public class Pass4Service : PassService<Pass4Service, PassData>
{
}
