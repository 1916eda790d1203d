/// <summary>
/// Menu and screen locations, numbered 0 through 6.
/// </summary>
public enum Location {
	MainMenu = 0,
	Garage = 1,
	Preview = 2,
	Pause = 3,
	MissionEnd = 4,
	Quit = 5,
	MoreGames = 6
}
