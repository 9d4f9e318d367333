/// <summary>
/// 第19关
/// </summary>
public class Pass19Service : PassService<Pass19Service, Pass19Data>
{
}
