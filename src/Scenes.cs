/// <summary>
/// Names the game's scenes, with None as zero and Shop following as 3.
/// </summary>
public enum Scenes
{
	None = 0,	
	Home,		// 1
	InGame,		// 2
	Shop
}
