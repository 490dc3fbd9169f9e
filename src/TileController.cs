/*
 * Handles clicks on one tile of a matching board. All shared game state lives in static fields on
 * CreateTiles. A tile can be picked when its left or right neighbour is inactive and nothing is
 * active above it. The first pick greys the tile and records its coordinates. Picking another free
 * tile with an equal number sets the match flag, and the greyed tile then removes itself in
 * Update. Picking the grey tile again clears the selection.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class TileController : MonoBehaviour
{
	private int myx;
	private int myy;
	private int myz;
	public AudioClip select;
	public AudioClip match;
	public Color gris;
	public void Start()
	{
		// World positions are divided by the tile spacing and rounded. For example, x = 6.45 gives
		// column 3, and z = 6.16 gives row 2.
		myx = (int)Mathf.Round(transform.position.x/2.15f);
		myy = (int)Mathf.Round(transform.position.z/3.08f);
		myz = (int)Mathf.Round(transform.position.y/1f);
	}

	private static IList Column(UnityScript.Lang.Array[] grid, int x, int y)
	{
		// A negative x counts from the end, so x = -1 on 10 columns reads column 9; y is not
		// wrapped.
		if(x < 0)
			x += grid.Length;
		return (IList)grid[x][y];
	}

	private static object Cell(UnityScript.Lang.Array[] grid, int x, int y, int z)
	{
		return Column(grid, x, y)[z];
	}

	private static bool IsActive(int x, int y, int z)
	{
		object value = Cell(CreateTiles.ActiveArray, x, y, z);
		// Boolean entries are used as stored; any other entry counts as active when non-null.
		return value is bool ? (bool)value : value != null;
	}

	public void OnMouseUp()
	{
	
		if((!IsActive(myx-1, myy, myz) || !IsActive(myx+1, myy, myz)) && !IsActive(myx, myy, myz+1))
		{
			audio.clip = select;
			audio.volume = GUISettingss.volumeFX;
			audio.Play();
			if(renderer.material.color == gris)
			{
				renderer.material.color = Color.white;
				CreateTiles.selectedx = 0;
				CreateTiles.selectedy = 0;
				CreateTiles.selectedz = 0;
				CreateTiles.match = false;
				CreateTiles.checkgame = true;
			}
			else
			{
				// The selection coordinates are stored as objects, so they are converted before
				// indexing NumsArray.
				object selectedNum = Cell(CreateTiles.NumsArray, Convert.ToInt32(CreateTiles.selectedx), Convert.ToInt32(CreateTiles.selectedy), Convert.ToInt32(CreateTiles.selectedz));
				if(object.Equals(selectedNum, Cell(CreateTiles.NumsArray, myx, myy, myz)))
				{
					CreateTiles.match = true;
					StartCoroutine(Disappear());
					// Marking the cell inactive at once lets neighbouring tiles' free checks see
					// it as gone.
					Column(CreateTiles.ActiveArray, myx, myy)[myz]=false;
					CreateTiles.movescounter = CreateTiles.movescounter+1;
					CreateTiles.checkgame = true;
				}
				else
				{
					renderer.material.color = gris;
					CreateTiles.selectedx = myx;
					CreateTiles.selectedy = myy;
					CreateTiles.selectedz = myz;
					CreateTiles.match = false;
					CreateTiles.checkgame = true;
				}
			}
		}
	}
	public void Update()
	{
		// Only x and y are compared, so every tile outside the selected column turns white.
		if(!object.Equals(CreateTiles.selectedx, myx) || !object.Equals(CreateTiles.selectedy, myy))
			renderer.material.color = Color.white;
	
		// Only the greyed tile consumes the match flag, removes itself and clears the selection.
		if(CreateTiles.match && renderer.material.color == gris)
		{
			CreateTiles.match = false;
			StartCoroutine(Disappear());
			Column(CreateTiles.ActiveArray, myx, myy)[myz]=false;
			CreateTiles.selectedx = 0;
			CreateTiles.selectedy = 0;
			CreateTiles.selectedz = 0;
		}
		if(CreateTiles.shuffle)
			gameObject.active=false;
	}
	public IEnumerator Disappear()
	{
		audio.clip = match;
		audio.volume = GUISettingss.volumeFX;
		audio.Play();
		// Emitters are started and the renderer hidden; deactivation waits one second so particles
		// and sound can run.
		foreach(Component emitter in gameObject.GetComponentsInChildren(typeof(ParticleEmitter)))
		{
			emitter.particleEmitter.emit = true;
		}
		gameObject.renderer.enabled=false;
		yield return new WaitForSeconds(1);
		gameObject.active=false;
	}
}
