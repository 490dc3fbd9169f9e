using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
	private void NewBoard(int level = 0, int set = 0)
	{
		// Music volume zero keeps the game from fetching songs during board tests.
		GUISettingss.volumeBG = 0f;
		GUISettingss.selectionLevel = level;
		GUISettingss.selectionSet = set;
		Host.Boot("Game");
		// A deal whose floors cannot be mixed loads the scene anew.
		for (int frame = 0; frame < 10 && (frame == 0 || Tiles().Count == 0); frame++)
			Host.Frame();
	}

	[Fact]
	public void ANewBoardDealsATilePerActiveCellWithItsFaceFromTheChosenSet()
	{
		NewBoard(0, 1);
		Assert.Contains("sound: New board", Output);
		Assert.Equal("Phoenix table", GameObject.Find("Board").renderer.material.name);
		Assert.Equal(Color.grey, RenderSettings.ambientLight);
		var tiles = Tiles();
		// Counts the active cells of the 20×10×12 grid. i/120 is the row, i/12%10 the column and
		// i%12 the floor, so i = 131 is row 1, column 0, floor 11. There must be one shown tile
		// per active cell.
		Assert.Equal(Enumerable.Range(0, 20 * 10 * 12).Count(i => Active(i / 120, i / 12 % 10, i % 12)), tiles.Count);
		Assert.All(tiles, tile => Assert.Equal("Phoenix " + Face(Cell(tile)), tile.renderer.material.name));
	}

	[Fact]
	public void TheTableFollowsTheSetAndHidesWhenNotShown()
	{
		NewBoard(0, 2);
		Assert.Equal("Aquarella table", GameObject.Find("Board").renderer.material.name);
		Assert.Equal(new Color(0.2f, 0.2f, 0.2f, 1f), RenderSettings.ambientLight);
		GUISettingss.showTable = false;
		NewBoard(0, 2);
		Assert.Null(GameObject.Find("Board"));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void TheLayoutIsMirroredStacksOnlyOnSupportAndFitsTheGrid(int level)
	{
		NewBoard(level);
		Assert.DoesNotContain("error", Output);
		for (int row = 0; row < 20; row++)
		{
			for (int column = 0; column < 10; column++)
			{
				for (int floor = 0; floor < 11; floor++)
				{
					// The layout must match its mirror across rows (row ↔ 19 − row) and across
					// columns (column ↔ 9 − column).
					Assert.Equal(Active(row, column, floor), Active(19 - row, column, floor));
					Assert.Equal(Active(row, column, floor), Active(row, 9 - column, floor));
					if (floor > 0 && Active(row, column, floor))
					{
						Assert.True(Active(row, column, floor - 1));
						// Besides the cell below, more than two of its four neighbours on the
						// floor below must be active. A row of −1 or 20 wraps round to the other
						// edge in Get.
						Assert.True(new[] { Active(row - 1, column, floor - 1), Active(row + 1, column, floor - 1), Active(row, column - 1, floor - 1), Active(row, column + 1, floor - 1) }.Count(b => b) > 2);
					}
				}
			}
		}
		Assert.NotEmpty(Tiles());
	}

	[Fact]
	public void FacesAreDealtInPairsAndNoActiveCellKeepsFaceZero()
	{
		NewBoard(1);
		var faces = Tiles().Select(tile => Face(Cell(tile))).ToList();
		// Face 0 marks a cell with no tile, so every dealt face lies in 1..48.
		Assert.All(faces, face => Assert.InRange(face, 1, 48));
		Assert.All(faces.GroupBy(face => face), group => Assert.Equal(0, group.Count() % 2));
	}

	[Fact]
	public void ClickingTwoFreeTilesOfOneFaceRemovesBothAndCountsAMove()
	{
		NewBoard();
		var pair = FreePair();
		Click(pair[0]);
		// Grey marks the selected tile.
		Assert.Equal(Color.grey, pair[0].renderer.material.color);
		Assert.Equal(Color.white, pair[1].renderer.material.color);
		Assert.Contains("sound: Select", Output);
		Click(pair[1]);
		Assert.Contains("sound: Match", Output);
		Assert.True(pair[1].gameObject.GetComponentsInChildren(typeof(ParticleEmitter)).Cast<ParticleEmitter>().Single().emit);
		Assert.Equal(1, CreateTiles.movescounter);
		// The cells are emptied at once, while the tiles stay visible for about a second before
		// they are hidden.
		Assert.False(Active(Cell(pair[0])[0], Cell(pair[0])[1], Cell(pair[0])[2]));
		Assert.False(Active(Cell(pair[1])[0], Cell(pair[1])[1], Cell(pair[1])[2]));
		Seconds(1.1f);
		Assert.False(pair[0].gameObject.active);
		Assert.False(pair[1].gameObject.active);
	}

	[Fact]
	public void AClickOnTheGreyTileDeselectsAndOnAnotherFaceMovesTheSelection()
	{
		NewBoard();
		var free = Tiles().Where(tile => Free(Cell(tile))).ToList();
		var first = free[0];
		var other = free.First(tile => Face(Cell(tile)) != Face(Cell(first)));
		Click(first);
		Click(first);
		Assert.Equal(Color.white, first.renderer.material.color);
		Assert.Equal(0, CreateTiles.selectedx);
		Click(first);
		Click(other);
		Assert.Equal(Color.white, first.renderer.material.color);
		Assert.Equal(Color.grey, other.renderer.material.color);
		Assert.Equal(0, CreateTiles.movescounter);
	}

	[Fact]
	public void ATileWithoutAFreeSideOrWithATileOnTopIsNotSelected()
	{
		NewBoard();
		var tile = Tiles().First(candidate => Cell(candidate)[2] == 0);
		int[] cell = Cell(tile);
		// Neighbours on both sides in the same row leave the tile with no free side. Faces 7 and 9
		// differ from its 5, so nothing can match.
		Only(cell.Append(5).ToArray(), new[] { cell[0] - 1, cell[1], 0, 7 }, new[] { cell[0] + 1, cell[1], 0, 9 });
		Click(tile);
		// Now the tile has free sides, but a tile on top blocks it.
		Only(cell.Append(5).ToArray(), new[] { cell[0], cell[1], 1, 7 });
		Click(tile);
		Assert.DoesNotContain("sound: Select", Output);
		Assert.Equal(Color.white, tile.renderer.material.color);
		Only(cell.Append(5).ToArray());
		Click(tile);
		Assert.Equal(Color.grey, tile.renderer.material.color);
	}

	[Fact]
	public void MatchingTheLastPairShowsCleared()
	{
		NewBoard();
		var pair = FreePair();
		Only(Cell(pair[0]).Append(Face(Cell(pair[0]))).ToArray(), Cell(pair[1]).Append(Face(Cell(pair[1]))).ToArray());
		Click(pair[0]);
		Click(pair[1]);
		Host.Frame();
		Assert.True(Named("Cleared").active);
		Assert.Contains("sound: Ending", Output);
	}

	[Fact]
	public void WithNoFreePairTheBoardIsBlockedAndTheRestIsDealtAnew()
	{
		NewBoard();
		// Only two tiles of different faces remain, so no free pair exists.
		Only(new[] { 8, 4, 0, 5 }, new[] { 12, 6, 0, 9 });
		CreateTiles.checkgame = true;
		Host.Frame();
		Assert.True(Named("Blocked").active);
		Assert.Contains("sound: Ending", Output);
		Seconds(2.1f);
		Assert.False(Named("Blocked").active);
		var tiles = Tiles();
		Assert.Equal(2, tiles.Count);
		Assert.Equal(Face(Cell(tiles[0])), Face(Cell(tiles[1])));
		// The redeal uses the default set 0, which shows the Shanghai faces.
		Assert.Equal("Shanghai " + Face(Cell(tiles[0])), tiles[1].renderer.material.name);
	}

	[Fact]
	public void TheBoardCheckCountsOnlyTilesWithAFreeSideAndNothingOnTop()
	{
		NewBoard();
		// The second face-5 tile is covered, so it does not count as free.
		Only(new[] { 8, 4, 0, 5 }, new[] { 8, 4, 1, 7 }, new[] { 12, 6, 0, 5 });
		CreateTiles.checkgame = true;
		Host.Frame();
		Assert.True(Named("Blocked").active);
		NewBoard();
		// Both row neighbours hold the face-5 tile in place.
		Only(new[] { 8, 4, 0, 5 }, new[] { 7, 4, 0, 7 }, new[] { 9, 4, 0, 9 }, new[] { 12, 6, 0, 5 });
		CreateTiles.checkgame = true;
		Host.Frame();
		Assert.True(Named("Blocked").active);
		NewBoard();
		// One free side is enough, so this board is not blocked.
		Only(new[] { 8, 4, 0, 5 }, new[] { 7, 4, 0, 7 }, new[] { 12, 6, 0, 5 });
		CreateTiles.checkgame = true;
		Host.Frame();
		Assert.False(Named("Blocked").active);
	}

	[Fact]
	public void KeyHWithATileSelectedLightsTheHaloOverAFreeTwin()
	{
		NewBoard();
		var pair = FreePair();
		// A second free pair of face 9 gives the hint something that is not the twin, so the twin
		// must be chosen by its face.
		Only(Cell(pair[0]).Append(5).ToArray(), Cell(pair[1]).Append(5).ToArray(), new[] { 3, 0, 0, 9 }, new[] { 16, 0, 0, 9 });
		Click(pair[0]);
		Key("h");
		Light halo = Find<Light>();
		Assert.True(halo.enabled);
		int[] twin = Cell(pair[1]);
		// The halo sits half a unit above the twin, at row × 2.15, floor + 0.5 and column × 3.08.
		Assert.Equal(new Vector3(twin[0] * 2.15f, twin[2] + 0.5f, twin[1] * 3.08f).ToString(), halo.transform.position.ToString());
		Seconds(0.5f);
		Assert.Equal(2f, halo.intensity, 1);
	}

	[Fact]
	public void TheHintNeverPointsAtTheSelectedTileAndStaysOffWithoutAFreeTwin()
	{
		NewBoard();
		var pair = FreePair();
		int[] twin = Cell(pair[1]);
		// The only twin has a tile on top of it.
		Only(Cell(pair[0]).Append(5).ToArray(), twin.Append(5).ToArray(), new[] { twin[0], twin[1], twin[2] + 1, 9 });
		Click(pair[0]);
		Key("h");
		Assert.False(Find<Light>().enabled);
		Only(Cell(pair[0]).Append(5).ToArray(), new[] { 3, 0, 0, 9 }, new[] { 16, 0, 0, 9 });
		Key("h");
		Assert.False(Find<Light>().enabled);
	}

	[Fact]
	public void TheTwentiethMatchOfALockedGameOpensAbout()
	{
		NewBoard();
		// The first match brings the count to 19 and the second to 20. Only the twentieth opens
		// About.
		CreateTiles.movescounter = 18;
		var pair = FreePair();
		Click(pair[0]);
		Click(pair[1]);
		Host.Frame();
		Assert.Equal("Game", Host.scene);
		pair = FreePair();
		Click(pair[0]);
		Click(pair[1]);
		Host.Frame();
		Assert.Equal("About", Host.scene);
	}
}
