/// <summary>
/// 第7关
/// </summary>
public class PassSevenService : PassService<PassSevenService, PassData>
{
}
