/// <summary>
/// A lazily created single instance holding play-state flags, all false at first, which scripts
/// share through GameManager.Instance.
/// </summary>
public class GameManager
{
	private GameManager ()
	{
	}

	public static GameManager Instance {
		get {
			if (_instance == null) {
				_instance = new GameManager();
			}
			return _instance;
		}
	}

	private static GameManager _instance = null;
	public bool isActive = false;
	public bool isPlaced = false;
	public bool isClean = false;
	public bool isLevelComplete = false;
}
