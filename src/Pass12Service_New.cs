/// <summary>
/// 第12关
/// </summary>
public class Pass12Service_New : PassService<Pass12Service_New, PassNewData>
{
}
