/// <summary>
/// Game screens numbered from 1, so MENU is 1 and OTHERS is 8.
/// </summary>
public enum GameState
{
	MENU=1,
	GAME_PLAY,
	LEVEL_COMPLETE,
	LEVEL_FAIL,
	SETTINGS,	
	STORE_PAGE,
	LEVEL_SELECTION,
	OTHERS
}
