/// <summary>
/// 第14关
/// </summary>
public class PassJD1_Service_New : PassService<PassJD1_Service_New, PassNewData>
{
}
