/// <summary>
/// 第11关
/// </summary>
public class Pass11Service_New : PassService<Pass11Service_New, PassNewData>
{
}
