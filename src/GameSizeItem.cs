/// <summary>
/// A board's size: columns and rows, the spacing of its grid and the scale of its pieces.
/// </summary>
public class GameSizeItem {
	public int columns;
	public int rows;
	public float gridWidth;
	public float bunScale;

	// The count of piece kinds is for the board play, which is not part of these scripts.
	public GameSizeItem(int columns, int rows, float gridWidth, float bunScale, int bunTypeCount) {
		this.columns = columns;
		this.rows = rows;
		this.gridWidth = gridWidth;
		this.bunScale = bunScale;
	}
}
