/// <summary>
/// 第10关
/// </summary>
public class Pass10Service_New : PassService<Pass10Service_New, PassNewData>
{
}
