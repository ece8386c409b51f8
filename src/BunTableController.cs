using UnityEngine;
using System.Collections;

/// <summary>
/// The board on the object "BunTable": builds the grid for a level's size, starts play and
/// scrolls the board. Row 0 is at the bottom.
/// </summary>
public class BunTableController : MonoBehaviour {
	// How long the table's level-start animation plays.
	private const float START_ANIMATION_TIME = 1.0f;

	private static BunTableController instance = null;
	public static BunTableController Instance
	{
		get
		{
			return instance;
		}
	}

	private GameSizeItem gameSize;
	private GridCell[,] cells;
	private Vector3 homePosition;
	private float animationOverTime;

	void Awake() {
		instance = this;
		homePosition = transform.position;
	}

	public void SetGameTableSize(GameSizeItem size) {
		gameSize = size;
	}

	// A cell with a piece for each column and row, in place of the last level's, and the table
	// back where it stood before any scroll.
	public void ShowGameTable() {
		transform.position = homePosition;
		while(transform.childCount > 0) {
			DestroyImmediate(transform.GetChild(0).gameObject);
		}
		cells = new GridCell[gameSize.columns, gameSize.rows];
		for(int x = 0; x < gameSize.columns; x++) {
			for(int y = 0; y < gameSize.rows; y++) {
				GameObject bun = new GameObject("Bun");
				bun.transform.parent = transform;
				bun.transform.localPosition = new Vector3((x - (gameSize.columns - 1) / 2f) * gameSize.gridWidth, y * gameSize.gridWidth, 0);
				bun.transform.localScale = new Vector3(gameSize.bunScale, gameSize.bunScale, 1f);
				cells[x, y] = new GridCell();
				cells[x, y].Bun = bun;
			}
		}
		GameLevelController.Instance.OnGameTableLoaded();
	}

	public GridCell GetGridCellByXY(int x, int y) {
		return cells[x, y];
	}

	public void StartGameTable() {
		BeginPlay();
	}

	// The table's level-start animation, played as the next level comes in.
	public void gameAnimation() {
		Animation ani = GetComponent<Animation>();
		if(null != ani) {
			ani.Play();
		}
		animationOverTime = Time.time + START_ANIMATION_TIME;
	}

	public void MoveToPosition(GameObject go, Vector3 position, float time) {
		StartCoroutine(Move(go, position, time));
	}

	private IEnumerator Move(GameObject go, Vector3 position, float time) {
		Vector3 start = go.transform.position;
		for(float t = 0f; t < time; t += Time.deltaTime) {
			go.transform.position = start + (position - start) * (t / time);
			yield return null;
		}
		go.transform.position = position;
		BeginPlay();
	}

	private void BeginPlay() {
		LoadingController.gameStatus.playStatus = PlayStatus.Play;
		StartCoroutine(WaitStartAnimationOver());
	}

	// Looked at from the next frame on, so a board that starts scrolling right after play began
	// waits for the scroll's end.
	private IEnumerator WaitStartAnimationOver() {
		do {
			yield return null;
		} while(Time.time < animationOverTime);
		if(LoadingController.gameStatus.playStatus == PlayStatus.Play) {
			BottonShowTeach.isAnimationOver = true;
		}
	}
}

public class GridCell {
	public GameObject Bun;
}
