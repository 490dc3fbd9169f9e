using System;
using UnityEngine;
using UnityScript.Lang;
using System.Collections;
using Boo.Lang.Runtime;
using Array = UnityScript.Lang.Array;

[Serializable]
public class CreateTiles : MonoBehaviour
{
	public GameObject Tile;

	public static Array[] BoolArray;

	public static Array[] ActiveArray;

	public static Array[] NumsArray;

	public static int initialx;

	public static int initialz;

	public static int tilerange;

	public object table;

	public GameObject cleared;

	public GameObject blocked;

	public Material[] Fondos;

	public Material[] Materials;

	public Material[] Materials2;

	public Material[] Materials3;

	public Material[] Materials4;

	public Material[] Materials5;

	public static object selectedx;

	public static object selectedy;

	public static object selectedz;

	public static bool match;

	public static bool checkgame;

	private int maxfloors;

	public static int movescounter;

	public AudioClip intro;

	public AudioClip ending;

	public AudioClip koin;

	public static bool shuffle;

	public bool reshuffle;

	private bool hinted;

	public Light myhalo;

	public CreateTiles()
	{
	}

	public void Start()
	{
		hinted = false;
		myhalo.enabled = false;
		reshuffle = false;
		shuffle = false;
		GUIAbout.coincharged = false;
		movescounter = 0;
		checkgame = false;
		maxfloors = 12;
		selectedx = 0;
		selectedy = 0;
		selectedz = 0;
		tilerange = 3;
		if (GUISettingss.selectionLevel == 0)
		{
			tilerange = 3;
		}
		if (GUISettingss.selectionLevel == 1)
		{
			tilerange = 4;
		}
		if (GUISettingss.selectionLevel == 2)
		{
			tilerange = 5;
		}
		match = false;
		// BoolArray holds one quarter of the base floor: tilerange*2 rows by tilerange columns,
		// every cell true until holes are cut.
		BoolArray = (Array[])new Array(checked(tilerange * 2)).ToBuiltin(typeof(Array));
		NumsArray = (Array[])new Array(20).ToBuiltin(typeof(Array));
		ActiveArray = (Array[])new Array(20).ToBuiltin(typeof(Array));
		int x = 0;
		int y;
		int neighbours;
		for (; x < checked(tilerange * 2); x = checked(x + 1))
		{
			BoolArray[RuntimeServices.NormalizeArrayIndex(BoolArray, x)] = new Array();
			y = 0;
			for (; y < tilerange; y = checked(y + 1))
			{
				BoolArray[RuntimeServices.NormalizeArrayIndex(BoolArray, x)].Push(true);
			}
		}

		// The three cells at the far corner of the quarter are always holes. When mirrored below,
		// they become the four outer corners of the base.
		BoolArray[RuntimeServices.NormalizeArrayIndex(BoolArray, checked(tilerange * 2 - 1))][checked(tilerange - 1)] = false;
		BoolArray[RuntimeServices.NormalizeArrayIndex(BoolArray, checked(tilerange * 2 - 2))][checked(tilerange - 1)] = false;
		BoolArray[RuntimeServices.NormalizeArrayIndex(BoolArray, checked(tilerange * 2 - 1))][checked(tilerange - 2)] = false;
		// Extra random holes per difficulty. With tilerange 5, eight more fixed cells on the outer
		// rows and columns are cut first.
		int holeCount = 0;
		if (tilerange == 3)
		{
			holeCount = 3;
		}
		if (tilerange == 4)
		{
			holeCount = 5;
		}
		if (tilerange == 5)
		{
			holeCount = 6;
			BoolArray[9][0] = false;
			BoolArray[9][1] = false;
			BoolArray[9][2] = false;
			BoolArray[9][3] = false;
			BoolArray[9][4] = false;
			BoolArray[8][4] = false;
			BoolArray[7][4] = false;
			BoolArray[8][3] = false;
		}
		// The search starts on a corner already cut above, so the while loop always draws a
		// fresh random cell before each hole. It never cuts the same cell twice.
		int holeRow = checked(tilerange * 2 - 1);
		int holeColumn = checked(tilerange - 1);
		// The loop only ends when a still-true cell is found. The quarter must keep at least
		// holeCount true cells beyond the fixed holes, or this spins forever.
		for (int hole = 0; hole < holeCount; hole = checked(hole + 1))
		{
			while (!RuntimeServices.ToBool(BoolArray[RuntimeServices.NormalizeArrayIndex(BoolArray, holeRow)][holeColumn]))
			{
				holeRow = UnityEngine.Random.Range(0, checked(tilerange * 2));
				holeColumn = UnityEngine.Random.Range(0, tilerange);
			}
			BoolArray[RuntimeServices.NormalizeArrayIndex(BoolArray, holeRow)][holeColumn] = false;
		}
		x = 0;
		int floor;
		// The full grid is 20 rows by 10 columns by maxfloors floors. All cells start inactive
		// with face 0, so 0 means "no tile" throughout.
		for (; x < 20; x = checked(x + 1))
		{
			ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, x)] = new Array(10);
			NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, x)] = new Array(10);
			y = 0;
			for (; y < 10; y = checked(y + 1))
			{
				ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, x)][y] = new Array(maxfloors);
				NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, x)][y] = new Array(maxfloors);
				floor = 0;
				for (; floor < maxfloors; floor = checked(floor + 1))
				{
					RuntimeServices.SetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, x)][y], string.Empty, new object[]
					{
						floor,
						false
					});
					RuntimeServices.SetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, x)][y], string.Empty, new object[]
					{
						floor,
						0
					});
				}
			}
		}
		// Each quarter cell is mirrored into four cells around row 10 and column 5. For tilerange
		// 3 this fills rows 4 to 15 and columns 2 to 7, so the base is symmetric on both axes.
		x = 0;
		while (x < checked(tilerange * 2))
		{
			y = 0;
			while (y < tilerange)
			{
				RuntimeServices.SetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(x + 10))][checked(y + 5)], string.Empty, new object[]
				{
					0,
					BoolArray[RuntimeServices.NormalizeArrayIndex(BoolArray, x)][y]
				});
				RuntimeServices.SetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(x + 10))][checked(4 - y)], string.Empty, new object[]
				{
					0,
					BoolArray[RuntimeServices.NormalizeArrayIndex(BoolArray, x)][y]
				});
				RuntimeServices.SetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(9 - x))][checked(y + 5)], string.Empty, new object[]
				{
					0,
					BoolArray[RuntimeServices.NormalizeArrayIndex(BoolArray, x)][y]
				});
				RuntimeServices.SetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(9 - x))][checked(4 - y)], string.Empty, new object[]
				{
					0,
					BoolArray[RuntimeServices.NormalizeArrayIndex(BoolArray, x)][y]
				});
				y = checked(y + 1);
			}
			x = checked(x + 1);
		}
		// With tilerange 5 the upper-floor scan is trimmed by one row on each side to stay clear
		// of the wider base.
		int inset = 0;
		if (tilerange == 5)
		{
			inset = 1;
		}
		// A tile is stacked on floor n only if the cell below is active and more than two of its
		// four orthogonal neighbours below are active. Each floor therefore shrinks inward and
		// becomes empty once support runs out.
		for (floor = 1; floor < maxfloors; floor = checked(floor + 1))
		{
			// For tilerange 3 this scans rows 5 to 14 and columns 3 to 6. The x+-1 and y+-1
			// lookups then always stay inside the 20 by 10 grid.
			x = checked(11 - tilerange * 2 + inset);
			while (x < checked(9 + tilerange * 2 - inset))
			{
				y = checked(6 - tilerange);
				while (y < checked(4 + tilerange))
				{
					neighbours = 0;
					if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(x + 1))][y], string.Empty, new object[] { checked(floor - 1) })))
					{
						neighbours = checked(neighbours + 1);
					}
					if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(x - 1))][y], string.Empty, new object[] { checked(floor - 1) })))
					{
						neighbours = checked(neighbours + 1);
					}
					if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, x)][checked(y + 1)], string.Empty, new object[] { checked(floor - 1) })))
					{
						neighbours = checked(neighbours + 1);
					}
					if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, x)][checked(y - 1)], string.Empty, new object[] { checked(floor - 1) })))
					{
						neighbours = checked(neighbours + 1);
					}
					if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, x)][y], string.Empty, new object[] { checked(floor - 1) })) && neighbours > 2)
					{
						RuntimeServices.SetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, x)][y], string.Empty, new object[]
						{
							floor,
							true
						});
					}
					y = checked(y + 1);
				}
				x = checked(x + 1);
			}
		}
		// Faces are dealt only after the whole layout is final. ShuffleTiles reads ActiveArray to
		// decide how many pairs each floor gets.
		ShuffleTiles();
		audio.clip = intro;
		audio.volume = GUISettingss.volumeFX;
		audio.Play();
		table = GameObject.Find("Board");
		object tableRenderer = RuntimeServices.GetProperty(table, "renderer");
		RuntimeServices.SetProperty(tableRenderer, "material", Fondos[RuntimeServices.NormalizeArrayIndex(Fondos, GUISettingss.selectionSet)]);
		UnityScript.Lang.UnityRuntimeServices.PropagateValueTypeChanges(new UnityScript.Lang.UnityRuntimeServices.ValueTypeChange[]
		{
			new UnityScript.Lang.UnityRuntimeServices.MemberValueTypeChange(table, "renderer", tableRenderer)
		});
		if (!GUISettingss.showTable)
		{
			RuntimeServices.SetProperty(table, "active", false);
		}
		if (GUISettingss.selectionSet == 2)
		{
			RenderSettings.ambientLight = new Vector4(0.2f, 0.2f, 0.2f, 1f);
		}
		else
		{
			RenderSettings.ambientLight = Color.grey;
		}
	}

	/// <summary>
	/// Returns the highest floor above the base that holds any active cell, or 0 when only the base
	/// is occupied.
	/// </summary>
	public int topfloor()
	{
		for (int floor = checked(maxfloors - 1); floor > 0; floor = checked(floor - 1))
		{
			for (int row = 0; row < 20; row = checked(row + 1))
			{
				for (int column = 0; column < 10; column = checked(column + 1))
				{
					if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, row)][column], string.Empty, new object[] { floor })))
					{
						return floor;
					}
				}
			}
		}
		return 0;
	}

	public void Update()
	{
		// checkgame is raised by ShuffleTiles and by TileController after each click on a free
		// tile. It runs the cleared/blocked check once and then lowers the flag.
		if (checkgame)
		{
			myhalo.enabled = false;
			hinted = false;
			int activeCount = 0;
			Array freeTiles = new Array();
			int floor = 0;
			while (floor < maxfloors)
			{
				int row = 0;
				while (row < 20)
				{
					int column = 0;
					while (column < 10)
					{
						if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, row)][column], string.Empty, new object[] { floor })))
						{
							activeCount = checked(activeCount + 1);
							// A tile is free when the cell before or after it in the same column
							// (row - 1 or row + 1) on its floor is empty, and nothing sits on top
							// of it. Only free tiles count toward a possible pair.
							if (!RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(row - 1))][column], string.Empty, new object[] { floor }))
								|| !RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(row + 1))][column], string.Empty, new object[] { floor })))
							{
								if (!RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, row)][column], string.Empty, new object[] { checked(floor + 1) })))
								{
									freeTiles.Push(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[] { floor }));
								}
							}
						}
						column = checked(column + 1);
					}
					row = checked(row + 1);
				}
				floor = checked(floor + 1);
			}
			// No active cell left on any floor means the board is cleared.
			if (activeCount == 0)
			{
				audio.clip = ending;
				audio.volume = GUISettingss.volumeFX;
				audio.Play();
				cleared.active = true;
			}
			else
			{
				// Any two equal faces among the free tiles mean a legal move still exists. If none
				// exist, the board is reported blocked and reshuffled after the delay in
				// ReShuffleTiles.
				bool hasPair = false;
				int first = 0;
				while (first < freeTiles.length)
				{
					for (int other = checked(first + 1); other < freeTiles.length; other = checked(other + 1))
					{
						if (RuntimeServices.EqualityOperator(freeTiles[first], freeTiles[other]))
						{
							hasPair = true;
						}
					}
					first = checked(first + 1);
				}
				if (!hasPair)
				{
					audio.clip = ending;
					audio.volume = GUISettingss.volumeFX;
					audio.Play();
					blocked.active = true;
					StartCoroutine_Auto(ReShuffleTiles());
				}
			}
			checkgame = false;
			// The coin check fires only on exactly the twentieth move and only while no coin has
			// been charged this game. Without coins or an unlock, play past move nineteen leaves
			// for the About scene.
			if (movescounter > 19)
			{
				if (RuntimeServices.ToBool(GUIAbout.unlocked) || GUIAbout.koins > 0)
				{
					if (!RuntimeServices.ToBool(GUIAbout.coincharged) && GUIAbout.koins > 0 && movescounter == 20)
					{
						StartCoroutine_Auto(checkPPPRegister());
					}
				}
				else
				{
					Application.LoadLevel("About");
				}
			}
		}
		// A hint is only searched while a tile is selected. The cell 0,0,0 doubles as "nothing
		// selected".
		if (Input.GetKeyDown("h") && 
			(!RuntimeServices.EqualityOperator(selectedx, 0) || 
			!RuntimeServices.EqualityOperator(selectedy, 0) || 
			!RuntimeServices.EqualityOperator(selectedz, 0)))
		{
			int hintRow = 0;
			int hintColumn = 0;
			int hintFloor = 0;
			int floor = 0;
			while (floor < maxfloors)
			{
				int row = 0;
				while (row < 20)
				{
					int column = 0;
					while (column < 10)
					{
						// The hint is a different free, active tile with the same face as the
						// selection. The last match in scan order wins.
						if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[] { floor }),
								RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, RuntimeServices.UnboxInt32(selectedx))][RuntimeServices.UnboxInt32(selectedy)], string.Empty, new object[] { selectedz }))
							&& (!RuntimeServices.EqualityOperator(row, selectedx) || !RuntimeServices.EqualityOperator(column, selectedy) || !RuntimeServices.EqualityOperator(floor, selectedz))
							&& RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, row)][column], string.Empty, new object[] { floor }))
							&& (!RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(row - 1))][column], string.Empty, new object[] { floor }))
								|| !RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(row + 1))][column], string.Empty, new object[] { floor })))
							&& !RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, row)][column], string.Empty, new object[] { checked(floor + 1) })))
						{
							hintRow = row;
							hintColumn = column;
							hintFloor = floor;
						}
						column++;
					}
					row++;
				}
				floor++;
			}
			// All three coordinates still 0 means no matching tile was found, so the halo stays
			// off.
			if (hintRow != 0 || hintColumn != 0 || hintFloor != 0)
			{
				myhalo.transform.position = new Vector3(hintRow * 2.15f, hintFloor + 0.5f, hintColumn * 3.08f);
				myhalo.enabled = true;
				hinted = true;
			}
		}
		if (!hinted)
		{
			return;
		}
		// Only the fractional part is kept, so the halo repeats every 2 seconds. Intensity swings
		// between 0 and 2.
		float phase = Time.time * 0.5f;
		phase -= Mathf.Floor(phase);
		float pulse = Mathf.Sin(phase * 2f * Mathf.PI);
		myhalo.intensity = pulse + 1f;
	}

	/// <summary>
	/// reshuffle stays true through ShuffleTiles so the cross-floor swap pass is skipped. Only
	/// faces are redealt over the tiles still on the board.
	/// </summary>
	public IEnumerator ReShuffleTiles()
	{
		reshuffle = true;
		shuffle = true;
		yield return new WaitForSeconds(2f);
		shuffle = false;
		blocked.active = false;
		selectedx = 0;
		selectedy = 0;
		selectedz = 0;
		match = false;
		ShuffleTiles();
	}

	/// <summary>
	/// Deals faces floor by floor in pairs, so every floor holds an even count of each face it
	/// uses. It then spawns one tile object per active cell.
	/// </summary>
	public void ShuffleTiles()
	{
		// floorCounts[f] is the number of active cells on floor f. Its half is the number of pairs
		// dealt there. An odd count leaves one cell at 0, and that cell is deactivated later.
		Array floorCounts = new Array(maxfloors);
		int row = 0;
		while (row < maxfloors)
		{
			floorCounts[row] = 0;
			row = checked(row + 1);
		}
		int totalTiles = 0;
		int floor = 0;
		int column;
		while (floor < maxfloors)
		{
			row = 0;
			while (row < 20)
			{
				column = 0;
				while (column < 10)
				{
					if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, row)][column], string.Empty, new object[] { floor })))
					{
						totalTiles = checked(totalTiles + 1);
						floorCounts[floor] = RuntimeServices.InvokeBinaryOperator("op_Addition", floorCounts[floor], 1);
						RuntimeServices.SetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[]
						{
							floor,
							0
						});
					}
					column++;
				}
				row++;
			}
			floor++;
		}
		// Faces run 1 to 48, because Random.Range excludes its int maximum. Index 0 of usage is
		// never used.
		Array usage = new Array(49);
		Array savedUsage = new Array(49);
		for (int i = 0; i < 49; i = checked(i + 1))
		{
			usage[i] = 0;
			savedUsage[i] = 0;
		}
		int pickColumn = 0;
		// usage is snapshotted before each floor and restored on every retry, so a failed attempt
		// does not eat into the per-face cap.
		for (int level = 0; level < maxfloors; level = checked(level + 1))
		{
			bool valid = false;
			int attempts = 0;
			for (int i = 0; i < 49; i = checked(i + 1))
			{
				savedUsage[i] = usage[i];
			}
			// Up to 99 attempts per floor. After that, the last attempt is kept even if it was
			// marked invalid.
			while (attempts < 99 && !valid)
			{
				for (int i = 0; i < 49; i = checked(i + 1))
				{
					usage[i] = savedUsage[i];
				}
				row = 0;
				while (row < 20)
				{
					column = 0;
					while (column < 10)
					{
						RuntimeServices.SetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[]
						{
							level,
							0
						});
						column++;
					}
					row++;
				}
				valid = true;
				attempts = checked(attempts + 1);
				// The pair bound is computed with boxed division, which divides integers as
				// integers: for 7 cells, 7/2 gives 3 pairs.
				for (int pair = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", pair, RuntimeServices.InvokeBinaryOperator("op_Division", floorCounts[level], 2))); pair = checked(pair + 1))
				{
					int pickRow = UnityEngine.Random.Range(0, 20);
					pickColumn = UnityEngine.Random.Range(0, 10);
					int tileNumber = UnityEngine.Random.Range(1, 49);
					// A face is redrawn while its use count exceeds totalTiles/48 + 1. For 144
					// tiles the cap is 4, so no face is picked after being used more than 4 times.
					while (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", usage[tileNumber], checked(totalTiles / 48 + 1))))
					{
						tileNumber = UnityEngine.Random.Range(1, 49);
					}
					usage[tileNumber] = RuntimeServices.InvokeBinaryOperator("op_Addition", usage[tileNumber], 1);
					int tries = 0;
					while (tries < 1000
						&& (!RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, pickRow)][pickColumn], string.Empty, new object[] { level }))
							|| !RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, pickRow)][pickColumn], string.Empty, new object[] { level }), 0)))
					{
						pickRow = UnityEngine.Random.Range(0, 20);
						pickColumn = UnityEngine.Random.Range(0, 10);
						// If the cell above the pick is empty but active, the pick slides up to
						// the end of that empty run. It only keeps the slide when the run ends
						// against an already dealt cell. Faces therefore grow inward from dealt
						// tiles, which keeps each column's line removable from its ends.
						if (pickRow > 1
							&& RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, checked(pickRow - 1))][pickColumn], string.Empty, new object[] { level }), 0)
							&& RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(pickRow - 1))][pickColumn], string.Empty, new object[] { level })))
						{
							int scan = checked(pickRow - 1);
							while (scan > 0
								&& RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, checked(scan - 1))][pickColumn], string.Empty, new object[] { level }), 0)
								&& RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(scan - 1))][pickColumn], string.Empty, new object[] { level })))
							{
								scan = checked(scan - 1);
							}
							if (!RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, checked(scan - 1))][pickColumn], string.Empty, new object[] { level }), 0))
							{
								pickRow = scan;
							}
						}
						// Same slide downward. The bounds 18 and 19 keep scan + 1 inside the 20
						// rows.
						if (pickRow < 18
							&& RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, checked(pickRow + 1))][pickColumn], string.Empty, new object[] { level }), 0)
							&& RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(pickRow + 1))][pickColumn], string.Empty, new object[] { level })))
						{
							int scan = checked(pickRow + 1);
							while (scan < 19
								&& RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, checked(scan + 1))][pickColumn], string.Empty, new object[] { level }), 0)
								&& RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(scan + 1))][pickColumn], string.Empty, new object[] { level })))
							{
								scan = checked(scan + 1);
							}
							if (!RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, checked(scan + 1))][pickColumn], string.Empty, new object[] { level }), 0))
							{
								pickRow = scan;
							}
						}
						tries = checked(tries + 1);
					}
					// 1000 failed draws for a free cell mark the attempt invalid. The face is
					// still written to the last drawn cell.
					if (tries > 999)
					{
						valid = false;
					}
					RuntimeServices.SetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, pickRow)][pickColumn], string.Empty, new object[]
					{
						level,
						tileNumber
					});
					int firstRow = pickRow;
					int firstColumn = pickColumn;
					// The second tile of a pair may not sit directly next to the first in the same
					// column, except for the last pair on the floor, where there may be no other
					// choice.
					bool adjacent = false;
					tries = 0;
					while (tries < 1000
						&& (!RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, pickRow)][pickColumn], string.Empty, new object[] { level }))
							|| !RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, pickRow)][pickColumn], string.Empty, new object[] { level }), 0)
							|| adjacent))
					{
						pickRow = UnityEngine.Random.Range(0, 20);
						pickColumn = UnityEngine.Random.Range(0, 10);
						if (pickRow > 1
							&& RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, checked(pickRow - 1))][pickColumn], string.Empty, new object[] { level }), 0)
							&& RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(pickRow - 1))][pickColumn], string.Empty, new object[] { level })))
						{
							int scan = checked(pickRow - 1);
							while (scan > 0
								&& RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, checked(scan - 1))][pickColumn], string.Empty, new object[] { level }), 0)
								&& RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(scan - 1))][pickColumn], string.Empty, new object[] { level })))
							{
								scan = checked(scan - 1);
							}
							if (!RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, checked(scan - 1))][pickColumn], string.Empty, new object[] { level }), 0))
							{
								pickRow = scan;
							}
						}
						if (pickRow < 18
							&& RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, checked(pickRow + 1))][pickColumn], string.Empty, new object[] { level }), 0)
							&& RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(pickRow + 1))][pickColumn], string.Empty, new object[] { level })))
						{
							int scan = checked(pickRow + 1);
							while (scan < 19
								&& RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, checked(scan + 1))][pickColumn], string.Empty, new object[] { level }), 0)
								&& RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, checked(scan + 1))][pickColumn], string.Empty, new object[] { level })))
							{
								scan = checked(scan + 1);
							}
							if (!RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, checked(scan + 1))][pickColumn], string.Empty, new object[] { level }), 0))
							{
								pickRow = scan;
							}
						}
						adjacent = false;
						if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", pair, RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Division", floorCounts[level], 2), 1))) && pickColumn == firstColumn && checked(pickRow > 0 && pickRow - 1 == firstRow || pickRow < 19 && pickRow + 1 == firstRow))
						{
							adjacent = true;
						}
						tries = checked(tries + 1);
					}
					// If even the last pair ends up adjacent, the whole floor is redealt. Two
					// equal faces touching in a line could block each other.
					if (RuntimeServices.EqualityOperator(pair, RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.InvokeBinaryOperator("op_Division", floorCounts[level], 2), 1)) && pickColumn == firstColumn && checked(pickRow > 0 && pickRow - 1 == firstRow || pickRow < 19 && pickRow + 1 == firstRow))
					{
						valid = false;
					}
					if (tries > 999)
					{
						valid = false;
					}
					RuntimeServices.SetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, pickRow)][pickColumn], string.Empty, new object[]
					{
						level,
						tileNumber
					});
				}
			}
			if (attempts > 99)
			{
				print("Overflow4");
			}
		}
		// Only on a fresh deal: for each upper floor, a face at one end of a column is swapped
		// with a face at an end of a column on the floor below. This mixes faces across floors.
		if (!reshuffle)
		{
			int top = topfloor();
			int randomColumn = 0;
			int otherRow = 0;
			int otherColumn = 0;
			for (floor = 1; floor < checked(top + 1); floor = checked(floor + 1))
			{
				int count = 0;
				// The loop retries random columns until one has an active cell on this floor.
				// topfloor guarantees that every floor up to top has one.
				while (count == 0)
				{
					pickColumn = UnityEngine.Random.Range(0, 10);
					count = 0;
					for (row = 0; row < 19; row = checked(row + 1))
					{
						if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, row)][pickColumn], string.Empty, new object[] { floor })))
						{
							count = checked(count + 1);
						}
					}
				}
				row = 0;
				column = pickColumn;
				// row becomes the first active cell from the top of the chosen column, which is an
				// end tile on this floor.
				while (!RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, row)][column], string.Empty, new object[] { floor })))
				{
					row = checked(row + 1);
				}
				int tries = 0;
				bool conflict = true;
				for (; tries < 100 && conflict; tries = checked(tries + 1))
				{
					conflict = false;
					count = 0;
					while (count == 0)
					{
						randomColumn = UnityEngine.Random.Range(0, 10);
						count = 0;
						// The partner is the last active cell of a random column one floor down.
						// That partner must not be covered by this floor.
						for (otherRow = 19; otherRow > 0; otherRow = checked(otherRow - 1))
						{
							if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, otherRow)][randomColumn], string.Empty, new object[] { checked(floor - 1) })))
							{
								count = checked(count + 1);
							}
						}
					}
					otherRow = 19;
					otherColumn = randomColumn;
					while (!RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, otherRow)][otherColumn], string.Empty, new object[] { checked(floor - 1) })))
					{
						otherRow = checked(otherRow - 1);
					}
					// A swap is rejected if it would put equal faces on the two cells or leave the
					// same face on both floors at the swapped spots.
					if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[] { checked(floor - 1) }), RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, otherRow)][otherColumn], string.Empty, new object[] { checked(floor - 1) })))
					{
						conflict = true;
					}
					if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, otherRow)][otherColumn], string.Empty, new object[] { floor })))
					{
						conflict = true;
					}
					if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[] { floor }), RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, otherRow)][otherColumn], string.Empty, new object[] { checked(floor - 1) })))
					{
						conflict = true;
					}
				}
				// If no acceptable partner is found in 100 tries, the whole scene is reloaded to
				// start a new board.
				if (tries > 99)
				{
					Application.LoadLevel("Game");
					return;
				}
				object swap = RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, otherRow)][otherColumn], string.Empty, new object[] { checked(floor - 1) });
				RuntimeServices.SetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, otherRow)][otherColumn], string.Empty, new object[]
				{
					checked(floor - 1),
					RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[] { floor })
				});
				RuntimeServices.SetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[]
				{
					floor,
					swap
				});
				// The second swap uses the opposite ends: the last active cell of a column on this
				// floor and the first active cell of a column one floor down.
				count = 0;
				while (count == 0)
				{
					pickColumn = UnityEngine.Random.Range(0, 10);
					count = 0;
					for (row = 19; row > 0; row = checked(row - 1))
					{
						if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, row)][pickColumn], string.Empty, new object[] { floor })))
						{
							count = checked(count + 1);
						}
					}
				}
				row = 19;
				column = pickColumn;
				while (!RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, row)][column], string.Empty, new object[] { floor })))
				{
					row = checked(row - 1);
				}
				tries = 0;
				conflict = true;
				for (; tries < 100 && conflict; tries = checked(tries + 1))
				{
					conflict = false;
					count = 0;
					while (count == 0)
					{
						randomColumn = UnityEngine.Random.Range(0, 10);
						count = 0;
						for (otherRow = 0; otherRow < 19; otherRow = checked(otherRow + 1))
						{
							if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, otherRow)][randomColumn], string.Empty, new object[] { checked(floor - 1) })))
							{
								count = checked(count + 1);
							}
						}
					}
					otherRow = 0;
					otherColumn = randomColumn;
					while (!RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, otherRow)][otherColumn], string.Empty, new object[] { checked(floor - 1) })))
					{
						otherRow = checked(otherRow + 1);
					}
					if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[] { checked(floor - 1) }), RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, otherRow)][otherColumn], string.Empty, new object[] { checked(floor - 1) })))
					{
						conflict = true;
					}
					if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, otherRow)][otherColumn], string.Empty, new object[] { floor })))
					{
						conflict = true;
					}
					if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[] { floor }), RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, otherRow)][otherColumn], string.Empty, new object[] { checked(floor - 1) })))
					{
						conflict = true;
					}
				}
				if (tries > 99)
				{
					Application.LoadLevel("Game");
					return;
				}
				swap = RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, otherRow)][otherColumn], string.Empty, new object[] { checked(floor - 1) });
				RuntimeServices.SetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, otherRow)][otherColumn], string.Empty, new object[]
				{
					checked(floor - 1),
					RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[] { floor })
				});
				RuntimeServices.SetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[]
				{
					floor,
					swap
				});
			}
		}
		// Cells left with face 0 (an odd leftover or an unfilled attempt) are deactivated here, so
		// ActiveArray and NumsArray agree before tiles are spawned.
		floor = 0;
		while (floor < maxfloors)
		{
			row = 0;
			while (row < 20)
			{
				column = 0;
				while (column < 10)
				{
					if (RuntimeServices.EqualityOperator(RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[] { floor }), 0))
					{
						RuntimeServices.SetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, row)][column], string.Empty, new object[]
						{
							floor,
							false
						});
					}
					if (RuntimeServices.ToBool(RuntimeServices.GetSlice(ActiveArray[RuntimeServices.NormalizeArrayIndex(ActiveArray, row)][column], string.Empty, new object[] { floor })))
					{
						// The grid spacing of 2.15 by 3.08 per cell and 1 unit per floor must
						// match the hint halo position in Update.
						GameObject newTile = (GameObject) UnityEngine.Object.Instantiate(Tile, new Vector3(row * 2.15f, floor, column * 3.08f), Tile.transform.rotation);
						if (GUISettingss.selectionSet == 0)
						{
							// A face n uses material n - 1, so each material set must hold at
							// least 48 entries.
							newTile.renderer.material = Materials[RuntimeServices.NormalizeArrayIndex(Materials, RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[] { floor }), 1)))];
						}
						if (GUISettingss.selectionSet == 1)
						{
							newTile.renderer.material = Materials2[RuntimeServices.NormalizeArrayIndex(Materials2, RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[] { floor }), 1)))];
						}
						if (GUISettingss.selectionSet == 2)
						{
							newTile.renderer.material = Materials3[RuntimeServices.NormalizeArrayIndex(Materials3, RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[] { floor }), 1)))];
						}
						if (GUISettingss.selectionSet == 3)
						{
							newTile.renderer.material = Materials4[RuntimeServices.NormalizeArrayIndex(Materials4, RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[] { floor }), 1)))];
						}
						if (GUISettingss.selectionSet == 4)
						{
							newTile.renderer.material = Materials5[RuntimeServices.NormalizeArrayIndex(Materials5, RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetSlice(NumsArray[RuntimeServices.NormalizeArrayIndex(NumsArray, row)][column], string.Empty, new object[] { floor }), 1)))];
						}
					}
					column++;
				}
				row++;
			}
			floor++;
		}
		reshuffle = false;
		// A fresh deal is checked immediately for a blocked board.
		checkgame = true;
	}

	/// <summary>
	/// Asks the server for this device's record, then sends a second request that charges one coin
	/// if the reply names this device and holds at least one coin.
	/// </summary>
	public IEnumerator checkPPPRegister()
	{
		string Response = null;
		string[] ResponseParts;
		int Koins = 0;
		WWWForm RequestForm = new WWWForm();
		RequestForm.AddField("id", "null");
		UnityRuntimeServices.Invoke(RequestForm, "AddField", new object[] { "Key", PlayIntroSound.thecode }, typeof(MonoBehaviour));
		WWW Request = new WWW(GUIAbout.thepaddress, RequestForm);
		yield return Request;
		if (Request.error != null)
		{
			Response = "Error";
		}
		else
		{
			Response = Request.data;
			if (Response != null && Response != string.Empty)
			{
				Response = Response.Replace("<br", string.Empty);
				// The reply, with "<br" removed, is split on '>'. Part 1 is compared with the
				// device's MAC address and part 2 is parsed as the coin count. Fewer than three
				// parts throws here.
				ResponseParts = Response.Split(new char[] { '>' });
				Response = ResponseParts[1];
				Koins = UnityBuiltins.parseInt(ResponseParts[2]);
			}
		}
		// A single retry after 2 seconds, taken only when the first reply left Response null.
		// Errors set "Error", and an empty body keeps the empty string.
		if (Response == null)
		{
			yield return new WaitForSeconds(2f);
			Request = new WWW(GUIAbout.thepaddress, RequestForm);
			yield return Request;
			if (Request.error != null)
			{
				Response = "Error";
			}
			else
			{
				Response = Request.data;
				if (Response != null && Response != string.Empty)
				{
					Response = Response.Replace("<br", string.Empty);
					ResponseParts = Response.Split(new char[] { '>' });
					Response = ResponseParts[1];
					Koins = UnityBuiltins.parseInt(ResponseParts[2]);
				}
			}
		}
		// A failed request zeroes the local coin count, so further play past move nineteen sends
		// the player to About.
		if (Response == "Error")
		{
			GUIAbout.koins = 0;
		}
		string DeviceMac = GUIAbout.getMacAddress();
		if (Response == DeviceMac)
		{
			if (Koins < 1)
			{
				GUIAbout.koins = 0;
			}
			else
			{
				RequestForm = new WWWForm();
				RequestForm.AddField("id", "null");
				UnityRuntimeServices.Invoke(RequestForm, "AddField", new object[] { "Key", PlayIntroSound.thecode }, typeof(MonoBehaviour));
				Request = new WWW(GUIAbout.thesaddress, RequestForm);
				yield return Request;
				// The local count and the charged flag change only when the charge request
				// succeeds. A failed charge leaves coincharged false, but Update only retries on
				// move 20.
				if (Request.error == null)
				{
					GUIAbout.koins = checked(Koins - 1);
					GUIAbout.coincharged = true;
					((Component) this).audio.clip = koin;
					((Component) this).audio.volume = GUISettingss.volumeFX;
					((Component) this).audio.Play();
				}
			}
		}
	}

	public void Main()
	{
	}
}
