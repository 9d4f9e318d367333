/// <summary>
/// 第13关
/// </summary>
public class Pass13Service : PassService<Pass13Service, PassData>
{
}
