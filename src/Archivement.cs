/// <summary>
/// Achievement ids reported through MyGamePlayService.reportArchivement.
/// </summary>
public class Archivement {
    public const int UNLOCK_SOCIAL = 0;
    public const int UNLOCK_COMFORTABLE_MODE = 1;
    public const int UNLOCK_STEP_ONE = 2;
    public const int UNLOCK_LEVEL_UP = 3;
}
