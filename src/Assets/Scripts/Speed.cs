// The ball's top speed for each difficulty.
public class Speed {
	/// <summary>
	/// Difficulty is saved as one of these speeds, under "Dificulty Level".
	/// </summary>
	public const int MIN_SPEED = 10;
	public const int MED_SPEED = 13;
	public const int MAX_SPEED = 16;
}
