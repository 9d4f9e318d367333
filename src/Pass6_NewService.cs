/// <summary>
/// 第6关
/// </summary>
public class Pass6_NewService : PassService<Pass6_NewService, PassNewData>
{
}
