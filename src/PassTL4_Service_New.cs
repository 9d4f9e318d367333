/// <summary>
/// 第21关
/// </summary>
public class PassTL4_Service_New : PassService<PassTL4_Service_New, PassNewData>
{
}
