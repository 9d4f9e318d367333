/// <summary>
/// 书房关卡 (level 4)
/// </summary>
public class PassTwoService : PassService<PassTwoService, PassTwoData>
{
    public BookcaseService bookcaseService;

    protected override void initPass()
    {
        // Restores the fourth cupboard (index 3) as open or shut from the saved finished flag of
        // the bookcase lock.
        bookcaseService.setGuiziOpen(3, data.isGameOver_bookcaseLock);
    }
}
