/// <summary>
/// 第20关
/// </summary>
public class PassTL3_Service_New : PassService<PassTL3_Service_New, PassNewData>
{
}
