/// <summary>
/// 第15关
/// </summary>
public class Pass15Service : PassService<Pass15Service, PassData>
{
}
