// The game's state shared between its scripts and from level to level.
public static class MyStatic {
	public static int LoadingScene;
	public static int Point;
	public static bool DriftErrorPoint;
	public static float NTime;
	public static float carspeed;
	public static float TopSpeed;
	public static float BestTime;
	public static float DriftPoint;
	// 0 countdown, 1 racing, 2 finished, 3 and 4 paused
	public static int StartGame;
	public static float sensevity;
}
