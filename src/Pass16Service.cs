/// <summary>
/// 第16关
/// </summary>
public class Pass16Service : PassService<Pass16Service, PassData>
{
}
