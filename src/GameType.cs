/// <summary>
/// Game kind, 2D or 3D, given to ads as GameGenre.
/// </summary>
public enum GameType { Game2D, Game3D }
