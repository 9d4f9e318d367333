/// <summary>
/// 第17关
/// </summary>
public class Pass17Service : PassService<Pass17Service, PassData>
{
}
