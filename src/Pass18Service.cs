/// <summary>
/// 第18关
/// </summary>
public class Pass18Service : PassService<Pass18Service, PassData>
{
}
